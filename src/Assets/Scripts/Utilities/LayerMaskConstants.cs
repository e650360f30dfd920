using System;
using System.Collections.Generic;
using UnityEngine;

public static class LayerMaskConstants
{
    public const int Terrain = 0;
}
