using System;
using System.Collections.Generic;
using UnityEngine;

public class PathfindingComponent : MonoBehaviour
{
    public Queue<Vector3> GetPath(Vector3 target) => throw null;
}
