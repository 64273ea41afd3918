/*
 * Tests for cached resources. One test reads the commands the client sent to the server stub and
 * checks that a level-up refreshes the marked town caches only once. The others check that prefabs
 * are loaded once, that a model missing from its bundle gives null, and that VIP badges use the
 * cached atlas.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

public class DataResourcesTests : EngineTest
{
    List<ushort> Commands()
    {
        List<ushort> cmds = new List<ushort>();
        byte[] msg;
        while (m_Server.AllReceived.TryDequeue(out msg))
        {
            // The command ID is read as a ushort at byte offset 2 of each message. Reading also
            // empties the queue, so later calls see only new traffic.
            cmds.Add(BitConverter.ToUInt16(msg, 2));
        }
        return cmds;
    }

    [Fact]
    public void TownMarksItsCachesAndALevelUpRefreshesThem()
    {
        EnterTown();
        RunUntil(() => false, 10);
        // The requests sent while entering the town are drained so that only those caused by the
        // level-up are checked.
        Commands();

        // Entering the town marked the union's blessings and the exchange's data; a level-up
        // refreshes every mark, then clears it.
        m_Server.Push(new GCPlayerLevelUp { playerID = MyPlayerInfo.Instance().ID, curLevel = 2 });
        RunUntil(() => false, 20);
        List<ushort> sent = Commands();
        Assert.Contains(CGBuffInfoOfUnionReq.wCmd, sent);
        Assert.Contains(CGGetOperationActionTaskInfoReq.wCmd, sent);

        m_Server.Push(new GCPlayerLevelUp { playerID = MyPlayerInfo.Instance().ID, curLevel = 3 });
        RunUntil(() => false, 20);
        sent = Commands();
        // The marks were cleared by the first level-up, so a second one sends neither request.
        Assert.DoesNotContain(CGBuffInfoOfUnionReq.wCmd, sent);
        Assert.DoesNotContain(CGGetOperationActionTaskInfoReq.wCmd, sent);
    }

    [Fact]
    public void PrefabsAreLoadedOnceAndAModelNoBundleHoldsIsNone()
    {
        StartDirector();
        Object prefab = PrefabCache.Instance().LoadPrefab("GUIPrefabs/ChatOption");
        Assert.Same(prefab, PrefabCache.Instance().LoadPrefab("GUIPrefabs/ChatOption"));
        Assert.NotNull(((GameObject)Object.Instantiate(prefab)).GetComponent<ChatOption>());
        // Loading as a monster model gives null when no bundle holds it.
        Assert.Null(PrefabCache.Instance().LoadPrefab("Monsters/Orc", E_LOADASSET_TYPE.MONSTER));
    }

    [Fact]
    public void VipBadgeTakesItsSpriteFromTheCachedAtlas()
    {
        VipManager.Instance().CreateVipImage(new GameObject("Name"), 3, UIWidget.Pivot.Center, 5);
        UISprite sprite = Object.FindObjectOfType<UISprite>();
        Assert.Equal("V3", sprite.spriteName);
        Assert.Same(UIAtlasManager.Ins.GetAtlas("VipAtlasRef"), sprite.atlas);
        Assert.Null(UIAtlasManager.Ins.GetAtlas("NoSuchAtlasRef"));
    }
}
