using UnityEngine;

public class PuzzleControllerLevel3Middle : MonoBehaviour
{
    public int intimidatorsKilled;

    public void IntimidatorKilled()
    {
        intimidatorsKilled++;
    }
}
