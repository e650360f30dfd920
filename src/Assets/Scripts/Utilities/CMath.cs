using System;

public static class CMath
{
    public const float PI2 = (float)(Math.PI * 2.0);
}
