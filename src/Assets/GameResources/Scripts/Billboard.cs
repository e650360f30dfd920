using System;
using System.Collections.Generic;
using UnityEngine;

public class Billboard : MonoBehaviour
{
    public bool x;
    public bool y;
    public bool forceUpdate;
}
