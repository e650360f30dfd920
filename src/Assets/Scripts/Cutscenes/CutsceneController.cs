using System.Collections;
using UnityEngine;

public class CutsceneController : MonoBehaviour
{
    public static CutsceneController instance;
    public bool playing;

    private void Awake()
    {
        instance = this;
    }

    public void StartCutscene(Cutscene cutscene)
    {
        StartCoroutine(Play(cutscene));
    }

    // Each instruction goes to its stickman; the next waits until that stickman has finished.
    private IEnumerator Play(Cutscene cutscene)
    {
        playing = true;
        foreach (CutsceneInstruction instruction in cutscene.instructions)
        {
            instruction.stickman.ExecuteInstruction(instruction);
            while (instruction.stickman.executingCutsceneAction)
            {
                yield return null;
            }
        }
        playing = false;
    }
}
