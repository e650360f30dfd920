using System;
using System.Collections.Generic;
using UnityEngine;

public class InkSpikeRing : MonoBehaviour
{
    public void Attack() => throw null;
}
