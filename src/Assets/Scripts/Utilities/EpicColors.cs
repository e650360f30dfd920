using System;
using System.Collections.Generic;
using UnityEngine;

public enum EpicColor { None }

public static class EpicColors
{
    public static Color DamageRed;
}
