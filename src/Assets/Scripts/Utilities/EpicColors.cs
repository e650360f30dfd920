using UnityEngine;

public enum EpicColor { None }

public static class EpicColors
{
    public static Color DamageRed = new Color(1f, 0.2f, 0.2f, 1f);
}
