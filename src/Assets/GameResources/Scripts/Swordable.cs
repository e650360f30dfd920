using System;
using System.Collections.Generic;
using UnityEngine;

public class Swordable : InteractableObject   // the player's sword reaches an enemy through it
{
    public override void Interact(ToolType toolType, float toolPower, EpicColor toolColor, Stickman stickman) => throw null;
    public bool enableInteraction;
}
