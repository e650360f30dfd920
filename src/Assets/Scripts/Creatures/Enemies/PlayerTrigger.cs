using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerTrigger : MonoBehaviour
{
    public bool playerIsPresent;
    public new Collider collider;
}
