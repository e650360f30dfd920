using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class InteractableObject : MonoBehaviour
{
    public List<ToolType> supportedToolTypes;
    public PlayerTrigger playerTrigger;
    public abstract void Interact(ToolType toolType, float toolPower, EpicColor toolColor, Stickman stickman);
    public void SetTargeted(bool targeted) => throw null;
}
