using System;
using System.Collections.Generic;
using UnityEngine;

public class InkSpikeBolt : MonoBehaviour
{
    public void Attack() => throw null;
}
