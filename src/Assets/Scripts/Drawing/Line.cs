using System.Collections.Generic;
using UnityEngine;

public class Line
{
    public List<Vector3> abstractPoints;
}
