using System;
using System.Collections.Generic;
using UnityEngine;

public class PuzzleControllerLevel3Middle : MonoBehaviour
{
    public void IntimidatorKilled() => throw null;
}
