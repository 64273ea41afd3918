using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The names over the heads of the scene's NPCs and players. An NPC gets its billboard when it is
/// inited, a city player when its info arrives (AddPlayerBillboard, which also refreshes it), and a
/// sacred ruins player a side tag: sprite 0 for the local player's side, sprite 1 for the other.
/// </summary>
public class NPCBillboardUI : UILogicBase<NPCBillboardUI>
{
    private NPCBillboardAccessor m_accessor;
    private Dictionary<int, NPCBillboardElement> m_npcBillboards = new Dictionary<int, NPCBillboardElement>();
    private Dictionary<Transform, UIVisitor> m_playerBillboards = new Dictionary<Transform, UIVisitor>();

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuNPCBillboard; }
    }

    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        m_accessor = uiCtrlObj.GetComponent<NPCBillboardAccessor>();
        GlobalEvent.Instance().OnNpcInited += AddNpcBillboard;
        GUIGlobalEvent.Instance().OnAddPlayerBillboard += AddPlayerBillboard;
        GUIGlobalEvent.Instance().OnSetAddSacredRuinsPlayerTag += AddSacredRuinsPlayerTag;
    }

    protected override void DestroyMenuProc()
    {
        GlobalEvent.Instance().OnNpcInited -= AddNpcBillboard;
        GUIGlobalEvent.Instance().OnAddPlayerBillboard -= AddPlayerBillboard;
        GUIGlobalEvent.Instance().OnSetAddSacredRuinsPlayerTag -= AddSacredRuinsPlayerTag;
        m_npcBillboards.Clear();
        m_playerBillboards.Clear();
        base.DestroyMenuProc();
    }

    /// <summary>
    /// Takes down the NPC billboards; the next scene's NPCs bring their own.
    /// </summary>
    public void ClearNPCCache()
    {
        foreach (NPCBillboardElement element in m_npcBillboards.Values)
        {
            if (element != null)
            {
                Destroy(element.gameObject);
            }
        }
        m_npcBillboards.Clear();
    }

    private void AddNpcBillboard(Npc npc)
    {
        int npcID = npc.NpcCfg.ID;
        if (m_npcBillboards.ContainsKey(npcID))
        {
            return;
        }
        GameObject go = NGUITools.AddChild(m_accessor.m_ViewRoot.gameObject, m_accessor.m_NPCBillboardPrototype.gameObject);
        go.SetActive(true);
        NPCBillboardElement element = go.GetComponent<NPCBillboardElement>();
        element.NpcID = npcID;
        element.SetCameras(Camera.main, MenuPlatform.Ins.m_MenuCamera, npc.HeadTransform);
        element.SetName(npc.NpcCfg.Name, Vector3.one, 0f);
        m_npcBillboards.Add(npcID, element);
    }

    private void AddPlayerBillboard(Camera main, Transform headTransform, string unionName, string name, string vipSprite, uint titleId)
    {
        UIVisitor visitor = GetOrAddBillboard(m_accessor.playerNameTemplate, main, headTransform);
        visitor.labels[0].text = name;
        visitor.labels[1].text = unionName;
        visitor.sprites[0].spriteName = vipSprite;
    }

    private void AddSacredRuinsPlayerTag(Transform headTransform, ECrossBattleGroupType sacredRuinsGroupType)
    {
        UIVisitor visitor = GetOrAddBillboard(m_accessor.NpcTagTemplate, Camera.main, headTransform);
        bool mySide = sacredRuinsGroupType == MyPlayerInfo.Instance().SacredRuinsGroupType;
        GUIHelper.ShowActive(visitor.sprites[0].transform, mySide);
        GUIHelper.ShowActive(visitor.sprites[1].transform, !mySide);
    }

    /// <summary>
    /// One billboard per head: a clone of the template under the players' parent, following the head.
    /// </summary>
    private UIVisitor GetOrAddBillboard(GameObject template, Camera gameCamera, Transform head)
    {
        UIVisitor visitor;
        if (m_playerBillboards.TryGetValue(head, out visitor) && visitor != null)
        {
            return visitor;
        }
        GameObject go = NGUITools.AddChild(m_accessor.playersTfParent, template);
        go.SetActive(true);
        UIFollowTarget follow = go.GetComponent<UIFollowTarget>();
        follow.gameCamera = gameCamera;
        follow.uiCamera = MenuPlatform.Ins.m_MenuCamera;
        follow.target = head;
        visitor = go.GetComponent<UIVisitor>();
        m_playerBillboards[head] = visitor;
        return visitor;
    }
}
