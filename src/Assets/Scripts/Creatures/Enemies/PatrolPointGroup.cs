using System;
using System.Collections.Generic;
using UnityEngine;

public class PatrolPointGroup : MonoBehaviour
{
    public List<Vector3> GetPatrolPoints() => throw null;
}
