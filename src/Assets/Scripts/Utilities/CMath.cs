using System;
using System.Collections.Generic;
using UnityEngine;

public static class CMath
{
    public const float PI2 = (float)(Math.PI * 2.0);
}
