using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A town player the server fills in (no one drives it): it stands where it was put, or, when
/// another such player already stands there, at the next free place on rings around that spot.
/// The places are freed when the town is entered again (clearArragedPos).
/// </summary>
public class AICityRemotePlayer : CityRemotePlayer
{
    /// <summary>
    /// Two players closer than this share a place; the rings are this far apart, 8 places each.
    /// </summary>
    private const float PLACE_SPACE = 1.5f;
    private const int PLACES_PER_RING = 8;

    private static List<Vector3> ms_ArrangedPos = new List<Vector3>();

    public static void clearArragedPos()
    {
        ms_ArrangedPos.Clear();
    }

    private void Awake()
    {
        Vector3 center = transform.position;
        Vector3 pos = center;
        for (int i = 0; _IsTaken(pos); ++i)
        {
            int iRing = i / PLACES_PER_RING + 1;
            pos = center + Quaternion.AngleAxis(360f / PLACES_PER_RING * i, Vector3.up) * Vector3.forward * (PLACE_SPACE * iRing);
        }
        transform.position = pos;
        ms_ArrangedPos.Add(pos);
    }

    private static bool _IsTaken(Vector3 pos)
    {
        return ms_ArrangedPos.Exists(p => (p - pos).sqrMagnitude < PLACE_SPACE * PLACE_SPACE);
    }
}
