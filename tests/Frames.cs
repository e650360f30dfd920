using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Steps the engine stand-in's frame loop at 60 frames a second, as Unity would run the level.
public static class Frames
{
    public static void Run(float seconds)
    {
        for (int i = 0; i < Mathf.RoundToInt(seconds * 60f); i++)
        {
            EngineLoop.Step(1f / 60f);
        }
    }
}
