public static class LayerMaskConstants
{
    // The mask of layer 8, the terrain layer (a mask of 0 would hit nothing).
    public const int Terrain = 1 << 8;
}
