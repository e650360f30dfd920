using System;
using System.Collections.Generic;
using UnityEngine;

public class KnockBack
{
    public Vector3 force;   // needed through a gap: Enemy.Hurt moves the enemy by force * knockBackMultiplier
}
