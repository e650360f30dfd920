using UnityEngine;

public class ToolDrawing : MonoBehaviour, ITool
{
    public ToolType type;
    public float power = 1f;
    public EpicColor color;
    public float speed = 1f;

    public ToolType toolType
    {
        get { return type; }
    }
    public float toolPower
    {
        get { return power; }
    }
    public EpicColor toolColor
    {
        get { return color; }
    }
    public float toolSpeed
    {
        get { return speed; }
    }

    public void SetHand(Hand hand, Transform handTransform)
    {
        transform.parent = handTransform;
        transform.localPosition = Vector3.zero;
    }

    public void PlayInteractAnimation()
    {
        Animator animator = GetComponentInChildren<Animator>();
        if (animator)
        {
            animator.SetTrigger("Interact");
        }
    }

    public void Remove()
    {
        Destroy(gameObject);
    }
}
