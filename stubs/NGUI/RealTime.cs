// Stand-in for NGUI's RealTime: unscaled time read from the same clock as UnityEngine.Time.
using UnityEngine;

public static class RealTime
{
    // Seconds since the start, not affected by the time scale.
    public static float time
    {
        get { return Time.realtimeSinceStartup; }
    }

    // Seconds the current frame advanced the clock.
    public static float deltaTime
    {
        get { return Time.deltaTime; }
    }
}
