using UnityEngine;

public class DrawingManager : MonoBehaviour
{
    public static DrawingManager instance;
    public bool intro;

    private void Awake()
    {
        instance = this;
    }
}
