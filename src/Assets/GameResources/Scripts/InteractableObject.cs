using System.Collections.Generic;
using UnityEngine;

public abstract class InteractableObject : MonoBehaviour
{
    public List<ToolType> supportedToolTypes = new List<ToolType>();
    public PlayerTrigger playerTrigger;
    public bool targeted;

    public abstract void Interact(ToolType toolType, float toolPower, EpicColor toolColor, Stickman stickman);

    public void SetTargeted(bool targeted)
    {
        this.targeted = targeted;
    }
}
