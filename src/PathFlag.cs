using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A point of the level's path, in order of m_Index: the escort cart goes from flag to flag and stays
/// StayTime seconds at each, and a player rising again in a region is put at that region's flag.
/// </summary>
public class PathFlag : MonoBehaviour
{
    public int m_Index = 0;
    public int StayTime = 0;

    [HideInInspector]
    public Transform m_Transform;

    /// <summary>
    /// The level's flags, kept in order of their index.
    /// </summary>
    public static List<PathFlag> PathFlags = new List<PathFlag>();

    public static PathFlag GetPathFlag(int iIndex)
    {
        return PathFlags.Find(flag => flag.m_Index == iIndex);
    }

    void Awake()
    {
        m_Transform = transform;
        PathFlags.Add(this);
        PathFlags.Sort((a, b) => a.m_Index.CompareTo(b.m_Index));
    }

    void OnDestroy()
    {
        PathFlags.Remove(this);
    }
}
