using System.Collections.Generic;
using UnityEngine;

public class GameScreen : MonoBehaviour
{
    public static GameScreen instance;
    public List<TextAsset> secretStickmen = new List<TextAsset>();

    private void Awake()
    {
        instance = this;
    }

    public void GiveSecretStickman(TextAsset stickman)
    {
        if (!secretStickmen.Contains(stickman))
        {
            secretStickmen.Add(stickman);
        }
    }
}
