using System.Collections.Generic;
using UnityEngine;

public class Cutscene : MonoBehaviour
{
    public List<CutsceneInstruction> instructions;
}
