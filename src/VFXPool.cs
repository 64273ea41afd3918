/*
 * Pools effect objects by prefab path. m_dictPool keeps idle instances per path under the
 * persistent "_VFXPool" root, and m_dictInUse maps each active one to its path. GetVFX reuses the
 * oldest idle instance or builds a new one through PrefabCache and NsEffectManager. ReleaseVFX,
 * called directly or by the effect itself, either parks the object again or destroys it.
 */
using System.Collections.Generic;
using UnityEngine;

public class VFXPool : TSingleton<VFXPool>
{

    Transform m_VFXRoot;
    Dictionary<string, List<VFX>> m_dictPool = new Dictionary<string, List<VFX>>();
    Dictionary<VFX, string> m_dictInUse = new Dictionary<VFX, string>();

    /// <summary>
    /// 构造函数
    /// </summary>
    public VFXPool()
    {
        GameObject obj = new GameObject();
        obj.name = "_VFXPool";
        GameObject.DontDestroyOnLoad(obj);
        m_VFXRoot = obj.transform;
    }

    public VFX GetVFX(string strName)
    {
        List<VFX> list = null;
        // An empty list is registered for the name even if the prefab load below fails.
        if (!m_dictPool.TryGetValue(strName, out list))
        {
            list = new List<VFX>();
            m_dictPool[strName] = list;
        }

        if (list.Count > 0)
        {
            VFX v = list[0];
            list.RemoveAt(0);
            m_dictInUse[v] = strName;
            v.gameObject.SetActive(true);
            NsEffectManager.RunReplayEffect(v.gameObject, true);
            v.InUse = true;
            return v;
        }
        else
        {
            GameObject prefab = null;
            prefab = PrefabCache.Instance().LoadPrefab(strName, E_LOADASSET_TYPE.UNKNOW) as GameObject;
            if (null == prefab)
            {
                Logger.LogError("Failed to find VFX prefab:" + strName);
                // Returns null after logging when the prefab is missing, so callers must check the
                // result.
                return null;
            }
            VFX v;
            GameObject vobj = NsEffectManager.CreateReplayEffect(prefab);
            NsEffectManager.PreloadResource(vobj);
            NsEffectManager.RunReplayEffect(vobj, true);
            // Prefabs without a VFX script get one added, so every returned object can release
            // itself.
            v = vobj.GetComponent("VFX") as VFX;
            if (null == v)
            {
                v = vobj.AddComponent<VFX>();
            }
            m_dictInUse[v] = strName;
            v.InUse = true;
            v.VFXPath = strName;
            vobj.SetActive(true);
            return v;
        }
    }

    public void ReleaseVFX(VFX vfx,bool bDestroy = false)
    {
        if (!vfx)
        {
            return;
        }
		if(!vfx.bUsePool)
		{
			bDestroy = true;
		}
    
        string strPath = null;
        // Only in-use effects are handled, so a second release of the same object does nothing.
        if (vfx.InUse)
        {
            vfx.gameObject.SetActive(false);
            if (m_dictInUse.TryGetValue(vfx, out strPath))
            {
                m_dictInUse.Remove(vfx);
            }
            else
            {
                // Falls back to the path stored at creation when the effect is no longer tracked,
                // for example after ClearInUseVFX has emptied the dictionary.
                strPath = vfx.VFXPath;
            }
            vfx.InUse = false;
            if (bDestroy)
            {
                GameObject.DestroyImmediate(vfx.gameObject);
            }
            else
            {
                List<VFX> list = null;
                if(!m_dictPool.TryGetValue(strPath,out list))
                {
                    list = new List<VFX>();
                    m_dictPool[strPath] = list;
                }
                list.Add(vfx);
                // float.MinValue stops OnEnable from scheduling a release on reuse, and a reused
                // effect is then released on its first FixedUpdate unless the caller gives it a
                // new fLifetime.
                vfx.fLifetime = float.MinValue;
                vfx.gameObject.SetActive(false);
                vfx.Transform.parent = m_VFXRoot;
            }
        }
    }

    public void OnInUseVFXDestroyed(VFX vfx)
    {
        if (vfx && vfx.InUse && m_dictInUse.ContainsKey(vfx))
        {
            m_dictInUse.Remove(vfx);
        }
    }

    public void ClearInUseVFX()
    {
        if (m_dictInUse.Count > 0)
        {
            // Keys are copied and the dictionary cleared first, because ReleaseVFX would otherwise
            // remove entries while the dictionary is being enumerated.
            List<VFX> list = new List<VFX>();
            foreach (KeyValuePair<VFX, string> kv in m_dictInUse)
            {
                list.Add(kv.Key);
            }
            m_dictInUse.Clear();
            foreach (VFX vfx in list)
            {
                ReleaseVFX(vfx);
            }
        }
    }

    public void Clear()
    {
        if (m_VFXRoot)
        {
            m_VFXRoot.DetachChildren();
        }
        foreach (List<VFX> list in m_dictPool.Values)
        {
            foreach (VFX vfx in list)
            {
                GameObject.DestroyImmediate(vfx.gameObject);
            }
            list.Clear();
        }
        if (m_dictInUse.Count > 0)
        {
            List<VFX> list = new List<VFX>();
            foreach (KeyValuePair<VFX,string> kv in m_dictInUse)
            {
                list.Add(kv.Key);
            }
            m_dictInUse.Clear();
            foreach (VFX vfx in list)
            {
                // Entries whose objects are already destroyed are skipped.
                if (vfx)
                {
                    GameObject.DestroyImmediate(vfx.gameObject);
                }
            }
        }
    }
}
