using UnityEngine;

public class StickmanDistortion : MonoBehaviour
{
    public bool actionTrigger;
    public bool actionEndTrigger;
    public Animator animator;
    public float leftHeight = 1f;
    public float oHeight = 1f;

    private void Awake()
    {
        if (!animator)
        {
            animator = GetComponent<Animator>();
        }
    }

    public Vector3 Distort(Vector2 point)
    {
        // No pose distorts the drawing here: a drawing point is its local point.
        return point;
    }

    public void ActionTrigger()
    {
        actionTrigger = true;
    }

    public void ActionEndTrigger()
    {
        actionEndTrigger = true;
    }
}
