using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The pet screen, opened as the common menus open it, fed by the pet events.
public class UiBPetTests : UiBTest
{
    static GameObject Open()
    {
        MyPlayerInfo.Instance().MyAssetProperty = new AssetProperty(new DetailRoleInfo_CSharp());
        Helper.QuickOpenMenu(E_COMMON_UI.PET);
        return ComponentSingleton<PetUI>.Ins.GetWinObj();
    }

    static GameObject OpenWithPets()
    {
        Open();
        GUIGlobalEvent.Instance().RefreshDragonMainInfo(Pet(0, 101, false, 300));
        GUIGlobalEvent.Instance().RefreshDragonMainInfo(Pet(1, 201, true, 100));
        GUIGlobalEvent.Instance().RefreshDragonMainInfo(null);
        return ComponentSingleton<PetUI>.Ins.GetWinObj();
    }

    [Fact]
    public void PetListShowsThePetsAndItsTabsSwitchOnceTheListIsIn()
    {
        GameObject view = Open();
        List<PetUI.EButtonType> tabs = new List<PetUI.EButtonType>();
        int soulAsks = 0;
        GUIGlobalEventHandler.Instance().OnNoticeLogicPetMenuChange += t => tabs.Add(t);
        GUIGlobalEventHandler.Instance().OnRequestRefreshDragonSoulChip += () => soulAsks++;
        Click(view, "Pet_1");
        Assert.Empty(tabs);

        OpenWithPets();
        PetInfoElement[] pets = Cells<PetInfoElement>(Find(view, "Pets"));
        Assert.Equal(2, pets.Length);
        Assert.True(pets[1].m_unlockBtn.gameObject.activeSelf);
        Assert.False(pets[0].m_unlockBtn.gameObject.activeSelf);
        Click(view, "Pet_1");
        Assert.Equal(new[] { PetUI.EButtonType.Soul }, tabs.ToArray());
        Assert.Equal(1, soulAsks);
        Assert.True(Find(view, "Soul").activeSelf);
        Assert.False(Find(view, "Main").activeSelf);
    }

    [Fact]
    public void PetRowsAskToUnlockOrOpenTheEvolutionWhoseButtonAsksToEvolve()
    {
        GameObject view = OpenWithPets();
        List<string> asks = new List<string>();
        GUIGlobalEventHandler.Instance().OnRequestUnLockDragon += d => asks.Add("unlock " + d.uiIndex);
        GUIGlobalEventHandler.Instance().OnPetEvolutionRequest += d => asks.Add("evolve " + d.uiIndex);
        PetInfoElement[] pets = Cells<PetInfoElement>(Find(view, "Pets"));
        Click(pets[1]);
        Click(pets[0].gameObject, "EvolutionBtn_0");
        Assert.True(Find(view, "Evolution").activeSelf);
        PetSkillElement panel = view.GetComponentInChildren<PetSkillElement>(true);
        Assert.Equal("Wolf +1", panel.m_lblName.text);
        Assert.Equal("Lv1", panel.m_lblLevel.text);
        Assert.Equal("300", panel.m_lblForce.text);
        Click(view, "BtnEvolution");
        Assert.Equal(new[] { "unlock 1", "evolve 0" }, asks.ToArray());
    }

    [Fact]
    public void PetSoulButtonHeldLevelsUpWithOneRequestInFlight()
    {
        GameObject view = OpenWithPets();
        List<E_DragonSoulType> asks = new List<E_DragonSoulType>();
        GUIGlobalEventHandler.Instance().OnPetLevelUpRequest += (d, t) => asks.Add(t);
        Find(view, "Middle").SendMessage("OnPress", true);
        EngineLoop.RunFrames(10);
        Assert.Single(asks);
        GUIGlobalEvent.Instance().PetLevelUpRst(Pet(0, 102, false, 350));
        EngineLoop.RunFrames(4);
        Find(view, "Middle").SendMessage("OnPress", false);
        EngineLoop.RunFrames(10);
        Assert.Equal(new[] { E_DragonSoulType.Middle, E_DragonSoulType.Middle }, asks.ToArray());
    }

    [Fact]
    public void PetSoulsCraftWhenFullPlunderTargetsAskToPlunderAndRevengeListsTheRobbers()
    {
        GameObject view = OpenWithPets();
        List<string> asks = new List<string>();
        GUIGlobalEventHandler.Instance().OnRequestSynthesisDragonSoul += t => asks.Add("craft " + t);
        GUIGlobalEventHandler.Instance().OnRequestRobPlayer += p => asks.Add("plunder " + p);
        GUIGlobalEvent.Instance().ClickPetUIBtn(PetUI.EButtonType.Soul);
        GUIGlobalEvent.Instance().RefreshDragonSoulChipLockInfo(0, false, 0, 0);
        GUIGlobalEvent.Instance().RefreshDragonSoulChipLockInfo(1, false, 0, 0);
        GUIGlobalEvent.Instance().RefreshDragonSoulChips(new[] { 1, 3, 2 }, new[] { 2, 2, 2 }, new[] { 4, 4, 4, 4 }, new[] { 1, 1, 1, 1 }, new int[5], new int[5]);
        Assert.Equal("1/2", Find(view, "Low1").GetComponent<UIVisitor>().labels[0].text);
        Click(view, "LowSoulBtn");
        Click(view, "MiddleSoulBtn");

        GUIGlobalEvent.Instance().RefreshRobPlayerInfos(2, 77, "Thief", E_JOB_TYPE.ARCHER, 30, 1, E_DragonSoulType.Middle, 0, null);
        UIVisitor target = Assert.Single(Cells<UIVisitor>(Find(view, "Players")));
        Assert.Equal("Thief", target.labels[0].text);
        Click(view, "RobBtn_2");
        Assert.Equal(new[] { "craft Middle", "plunder 2" }, asks.ToArray());

        GUIGlobalEvent.Instance().InitPetRevengeList(new List<PetRevengeData> { new PetRevengeData(new PetRevengeInfo { roleName = "Robber", roleLevel = 12 }) });
        Assert.True(Find(view, "Revenge").activeSelf);
        Assert.Contains(Cells<PetRevengeElement>(Find(view, "Revenge")), r => r.m_nameLabel.text == "Robber");
    }

    [Fact]
    public void PetBattleSlotsShowTheServersListAndADraggedPetSendsTheNewList()
    {
        GameObject view = OpenWithPets();
        PetEquipItem first = new PetEquipItem { cfg = PetConfigManager.Instance().GetPetConfig(101u), uiIndex = 0 };
        GUIGlobalEvent.Instance().RefreshPetBattleSlot(new PetEquipItem[] { first, null, null });
        PetInfoElement[] pets = Cells<PetInfoElement>(Find(view, "Pets"));
        Assert.True(pets[0].m_battleFlag.enabled);
        Assert.False(pets[1].m_battleFlag.enabled);
        List<PetEquipItem[]> sent = new List<PetEquipItem[]>();
        GUIGlobalEventHandler.Instance().OnRefreshLastPetEquipDatas += list => sent.Add(list);
        Find(view, "One").SendMessage("OnPress", true);
        Find(view, "Two").SendMessage("OnDrop", Find(view, "One"));
        Assert.Empty(sent);
        EngineLoop.RunFrame();
        PetEquipItem[] battle = Assert.Single(sent);
        Assert.Equal(new PetEquipItem[] { null, first, null }, battle);
    }
}
