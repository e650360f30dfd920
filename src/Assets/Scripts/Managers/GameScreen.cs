using System;
using System.Collections.Generic;
using UnityEngine;

public class GameScreen : MonoBehaviour
{
    public static GameScreen instance;
    public void GiveSecretStickman(TextAsset stickman) => throw null;
}
