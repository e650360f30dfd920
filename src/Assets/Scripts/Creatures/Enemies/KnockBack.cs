using UnityEngine;

public class KnockBack
{
    public Vector3 force;
}
