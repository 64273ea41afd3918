/*
 * Registers each enabled instance in a static list, in enable order, and answers scene-wide
 * lookups from that list. For ArtWorks, DesignWorks, light maps, light probes and fog colors, the
 * first instance with a set value wins. Add puts objects into the first registered instance's
 * m_LevelObjects, Remove takes them out of every instance, and Find searches each instance by name
 * in order. With no enabled instance, the lookups return null, or black for fog colors.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelObjectManager : MonoBehaviour
{
    public LightProbes m_DayLightProbe;
    public LightProbes m_NightLightProbe;

    public GameObject m_Artworks;
    public GameObject m_DesignWorks;

    public List<GameObject> m_LevelObjects = new List<GameObject>();

    public List<Texture2D> m_DayLightMaps = new List<Texture2D>();
    public Color m_DayFogColor = Color.black;

    public List<Texture2D> m_NightLightMaps = new List<Texture2D>();
    public Color m_NightFogColor = Color.black;

    /// <summary>
    /// Holds only enabled instances: OnEnable adds and OnDisable removes, so a disabled manager
    /// drops out of every lookup.
    /// </summary>
    static List<LevelObjectManager> ms_arrInstance = new List<LevelObjectManager>();

    void OnEnable()
    {
        ms_arrInstance.Add(this);
    }

    void OnDisable()
    {
        ms_arrInstance.Remove(this);
    }

    public static GameObject ArtWorks
    {
        get
        {
            foreach (LevelObjectManager lvlObjMgr in ms_arrInstance)
            {
                if (lvlObjMgr.m_Artworks != null)
                {
                    return lvlObjMgr.m_Artworks;
                }
            }
            return null;
        }
    }

    public static GameObject DesignWorks
    {
        get
        {
            foreach (LevelObjectManager lvlObjMgr in ms_arrInstance)
            {
                if (lvlObjMgr.m_DesignWorks != null)
                {
                    return lvlObjMgr.m_DesignWorks;
                }
            }
            return null;
        }
    }

    public static GameObject Find(string strName)
    {
        GameObject res = null;
        for (int i = 0; i < ms_arrInstance.Count; ++i)
        {
            res = ms_arrInstance[i].FindObjectByName(strName);
            if (res != null)
            {
                break;
            }
        }
        return res;
    }

    public static void Add(GameObject go)
    {
        // With no registered instance, the object is stored nowhere and Add returns silently.
        if (ms_arrInstance.Count > 0)
        {
            ms_arrInstance[0].m_LevelObjects.Add(go);
        }
    }

    public static void Remove(GameObject go)
    {
        // List.Remove does nothing when the object is absent, so every instance can be asked.
        for (int i = 0; i < ms_arrInstance.Count; ++i)
        {
            ms_arrInstance[i].m_LevelObjects.Remove(go);
        }
    }

    public GameObject FindObjectByName(string strName)
    {
        if (m_LevelObjects == null)
        {
            return null;
        }

        GameObject res = null;
        for (int i = 0; i < m_LevelObjects.Count; ++i)
        {
            // Null entries, including destroyed objects, are skipped, and the first exact,
            // case-sensitive name match wins.
            if (m_LevelObjects[i] != null && m_LevelObjects[i].name == strName)
            {
                res = m_LevelObjects[i];
                break;
            }
        }

        return res;
    }

    public static List<Texture2D> GetDayLightMaps()
    {
        for (int i = 0; i < ms_arrInstance.Count; ++i)
        {
            // An empty list counts as unset, so the first instance with at least one day light map
            // is used.
            if (ms_arrInstance[i].m_DayLightMaps.Count > 0)
            {
                return ms_arrInstance[i].m_DayLightMaps;
            }
        }
        return null;
    }

    public static LightProbes GetDayLightProbes()
    {
        for (int i = 0; i < ms_arrInstance.Count; ++i)
        {
            // The implicit bool of a Unity object is false for null or destroyed probes.
            if (ms_arrInstance[i].m_DayLightProbe)
            {
                return ms_arrInstance[i].m_DayLightProbe;
            }
        }
        return null;
    }

    public static Color GetDayFogColor()
    {
        for (int i = 0; i < ms_arrInstance.Count; ++i)
        {
            // Black counts as unset: an instance whose fog color is exactly black is passed over,
            // and black is also returned when no instance differs.
            if (ms_arrInstance[i].m_DayFogColor != Color.black)
            {
                return ms_arrInstance[i].m_DayFogColor;
            }
        }
        return Color.black;
    }

    public static List<Texture2D> GetNightLightMaps()
    {
        // Night lookups follow the same first-set-wins rules as the day ones.
        for (int i = 0; i < ms_arrInstance.Count; ++i)
        {
            if (ms_arrInstance[i].m_NightLightMaps.Count > 0)
            {
                return ms_arrInstance[i].m_NightLightMaps;
            }
        }
        return null;
    }

    public static LightProbes GetNightLightProbes()
    {
        for (int i = 0; i < ms_arrInstance.Count; ++i)
        {
            if (ms_arrInstance[i].m_NightLightProbe)
            {
                return ms_arrInstance[i].m_NightLightProbe;
            }
        }
        return null;
    }

    public static Color GetNightFogColor()
    {
        for (int i = 0; i < ms_arrInstance.Count; ++i)
        {
            if (ms_arrInstance[i].m_NightFogColor != Color.black)
            {
                return ms_arrInstance[i].m_NightFogColor;
            }
        }
        return Color.black;
    }
}
