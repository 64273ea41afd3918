// NGUI stand-in: RealTime, the clock that runs on whatever the game's time scale is (the engine's real
// time since start).
using UnityEngine;

public static class RealTime
{
    public static float time
    {
        get { return Time.realtimeSinceStartup; }
    }
}
