using System;
using System.Collections.Generic;
using UnityEngine;

public class CutsceneController : MonoBehaviour
{
    public static CutsceneController instance;
    public void StartCutscene(Cutscene cutscene) => throw null;
}
