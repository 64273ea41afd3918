/*
 * Keeps deactivated monsters for reuse, matched by prefab name, under a persistent "_MonsterPool"
 * root. ReleaseMonster parks a monster there or destroys it. GetMonster takes the first parked
 * match, re-enables it, restores its material shaders and reinitialises it; a null result means
 * nothing matched, and the caller must create the monster.
 */
using System.Collections.Generic;
using UnityEngine;

public class MonsterPool : TSingleton<MonsterPool> 
{
    private const int MAX_POOL_COUNT = 20;
    Transform m_MonsterRoot;
    private List<Monster> m_listPool = new List<Monster>();
    public MonsterPool()
    {
        GameObject obj = new GameObject();
        obj.name = "_MonsterPool";
        GameObject.DontDestroyOnLoad(obj);
        m_MonsterRoot = obj.transform;
    }

    public Monster GetMonster(string strPrefab)
    {
        Monster m = null;
        // Linear search; the first match is taken out of the list so it cannot be handed out
        // twice.
        for (int i = 0; i < m_listPool.Count; i++)
        {
            if (m_listPool[i].ActorCfg.Prefab == strPrefab)
            {
                m = m_listPool[i];
                m_listPool.RemoveAt(i);
                break;
            }
        }
        if (m)
        {
            m.gameObject.SetActive(true);
            ChangeMonstereShader(m);
            m.IsInUse = true;
            m.Init(true);
        }
        return m;
    }

    private bool ChangeMonstereShader(Monster m)
    {
        // Only monsters with a die state are touched. Their renderers are re-enabled, and every
        // material that has _BRDFTex gets ShaderName, or the fixed BRDF shader when ShaderName is
        // empty.
        ActorStateDie die = m.GetState(EActorState.Die) as ActorStateDie;
        if (die != null)
        {
            List<SkinnedMeshRenderer> renders = die.FindRendererInChild(m.Transform);
            for (int j = 0; j < renders.Count; j++)
            {
                SkinnedMeshRenderer smr = renders[j];
                smr.enabled = true;
                for (int k = 0; k < smr.materials.Length; k++)
                {
                    Material mat = smr.materials[k];
                    if (mat.HasProperty("_BRDFTex"))
                    {
                        if (!string.IsNullOrEmpty(m.ShaderName))
                        {
                            mat.shader = Shader.Find(m.ShaderName);
                        }
                        else
                        {
                            mat.shader = Shader.Find("MU/Monster BRDFLit No Normal(Supports Backlight, Light Probes, Fresnel)");
                        }
                    }
                }
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// 释放怪物
    /// </summary>
    /// <param name="m"></param>
    public void ReleaseMonster(Monster m)
    {
        if (!m)
        {
            return;
        }
        // Pooling applies only to non-boss monsters in PVE or BloodCastle levels; every other case
        // destroys the object at once.
        if (m.MonsterType != EMonsterType.Boss && (GameInfo.Instance().LevelType == ELevelType.PVE || GameInfo.Instance().LevelType == ELevelType.BloodCastle))
        {
            m.Transform.parent = m_MonsterRoot;
            m.StopAllCoroutines();
            m.IsInUse = false;
            m.ChangeState(EActorState.Unknow, null);
            m.gameObject.SetActive(false);
            m_listPool.Add(m);
            // The cap is checked after adding, so releasing a 21st monster evicts the oldest
            // parked one and leaves 20.
            if (m_listPool.Count > MAX_POOL_COUNT)
            {
                DestroyFirst();
            }
        }
        else
        {
            GameObject.DestroyImmediate(m.gameObject);
        }
    }
    
    /// <summary>
    /// 释放第一个
    /// </summary>
    private void DestroyFirst()
    {
        if (m_listPool.Count == 0)
        {
            return;
        }
        Monster m = m_listPool[0];
        m_listPool.RemoveAt(0);
        GameObject.DestroyImmediate(m.gameObject);
    }
    /// <summary>
    /// 清空
    /// </summary>
    public void Clear()
    {
        // Children are detached before the pooled objects are destroyed; the root itself stays for
        // later use.
        if (m_MonsterRoot)
        {
            m_MonsterRoot.DetachChildren();
        }
        foreach (Monster m in m_listPool)
        {
            GameObject.DestroyImmediate(m.gameObject);
        }
        m_listPool.Clear();
    }
}
