/*
 * Opens the pet screen through the main screen and common menu after feeding a built pet info,
 * then checks what the screen lists, which pet requests its buttons send and how it takes the
 * answers fed back. Find, Cells and Count search a screen's children by name or component,
 * inactive ones included. Info builds the pet info each case starts from, and Open enters the town
 * at level 35 and walks the taps to the pet page. Passing an earlier request to Sent reads a
 * further request of that type, not the same one again.
 */
using System;
using UnityEngine;
using Xunit;

// The pet screen, opened as the program opens it, filled by the server's pet info and answers; its
// buttons' requests read back at the game server stand-in.
public class UiPetTests : EngineTest
{
    /// <summary>
    /// Returns the first match in the whole subtree, inactive objects included; with no match,
    /// Array.Find gives null and reading .gameObject throws.
    /// </summary>
    static GameObject Find(GameObject root, string name)
    {
        return Array.Find(root.GetComponentsInChildren<Transform>(true), t => t.name == name).gameObject;
    }

    static T[] Cells<T>(GameObject root) where T : Component
    {
        // Takes components from inactive children too, then keeps those whose own object is
        // active, so hidden list cells drop out; activeSelf ignores the parents' state.
        return Array.FindAll(root.GetComponentsInChildren<T>(true), c => c.gameObject.activeSelf);
    }

    static string Count(GameObject view, string chip)
    {
        // Reads the first label of the chip's UIVisitor, the "n/m" count text checked below.
        return Find(view, chip).GetComponent<UIVisitor>().labels[0].text;
    }

    // The pet info: the pets (Wolf 101, Hawk 201), the first fighting, the souls' work begun or not,
    // the low and middle tiers' fragments as bits.
    static GCMobilePetInfo Info(bool soulStart, uint lowChips, uint middleChips, params uint[] pets)
    {
        GCMobilePetInfo info = new GCMobilePetInfo();
        // Pets fill the info's slots in the order given, so the first type is index 0; later slots
        // keep their defaults.
        for (int i = 0; i < pets.Length; i++)
        {
            info.petInfo.pets[i].petType = pets[i];
        }
        info.petInfo.isSoulStart = soulStart;
        // Two low-tier souls show as LowSouls "2".
        info.petInfo.petSoul[0] = 2;
        // Fragments are bit sets. Low 3 sets bits 0 and 1, so Low1 and Low2 show "1/1" and Low3
        // shows "0/1"; 7 sets all three bits.
        info.petInfo.PetSoulFragments[0] = lowChips;
        info.petInfo.PetSoulFragments[1] = middleChips;
        info.petInfo.leftDrawCount = 2;
        // The plunders label shows what is left of three: plunderCount 1 gives "2/3", and the
        // later plunder answer's 2 gives "1/3".
        info.petInfo.plunderCount = 1;
        return info;
    }

    GameObject Open(GCMobilePetInfo info)
    {
        // Level 35 is what opens the low and middle soul tiers but not the high one.
        EnterTown(35);
        Feed(info);
        Tap(View<MainUI>(), "HeroBtn");
        Tap(View<CommonUI>(), "List/Common_1");
        return View<PetUI>().gameObject;
    }

    [Fact]
    public void PetListFillsFromThePetInfoAndItsEvolutionAndBattleSlotsAskTheServer()
    {
        GameObject view = Open(Info(false, 0, 0, 101));
        PetInfoElement[] pets = Cells<PetInfoElement>(Find(view, "Pets"));
        // Both kinds of pet are listed though only the Wolf is given; the Hawk, not owned, gets
        // the unlock button.
        Assert.Equal(new[] { "Wolf", "Hawk" }, Array.ConvertAll(pets, p => p.m_nameLabel.text));
        Assert.True(pets[0].m_battleFlag.enabled);
        Assert.True(pets[1].m_unlockBtn.gameObject.activeSelf);

        // EvolutionBtn_0 opens the evolution panel on pet 0, and BtnEvolution there sends the
        // request with that pet's index.
        Tap(Find(view, "EvolutionBtn_0"));
        Tap(Find(view, "BtnEvolution"));
        CGMobilePetBaseReq evolve = Sent<CGMobilePetBaseReq>();
        Assert.Equal((uint)CGMobilePetBaseReq.EOperateType.Evolution, evolve.operateType);
        Assert.Equal(0u, evolve.petIndex);
        // The answer's new evolution level 1 shows as the " +1" suffix, both in the list cell and
        // in the panel.
        Feed(new GCMobilePetBaseRst { operateType = evolve.operateType, petIndex = 0, newEvolutionLevel = 1 });
        Assert.Equal("Wolf +1", pets[0].m_nameLabel.text);
        Assert.Equal("Wolf +1", view.GetComponentInChildren<PetSkillElement>(true).m_lblName.text);
        // The evolution's arrows pass over the locked Hawk.
        Tap(Find(view, "RightArrow"));
        Assert.Equal("Wolf +1", view.GetComponentInChildren<PetSkillElement>(true).m_lblName.text);

        // The pet dragged to the second battle slot is asked to fight; the server's one fighting pet
        // stands in the first.
        Find(view, "One").SendMessage("OnPress", true);
        Find(view, "Two").SendMessage("OnDrop", Find(view, "One"));
        // One frame runs after the drop so it reaches the request before the request is read.
        EngineLoop.RunFrame();
        CGMobilePetBaseReq fight = Sent<CGMobilePetBaseReq>(evolve);
        Assert.Equal((uint)CGMobilePetBaseReq.EOperateType.Fighting, fight.operateType);
        Assert.Equal(0u, fight.fightingIndex);
        Feed(new GCMobilePetBaseRst { operateType = fight.operateType, fightingIndex = 0 });
        // The slots follow the server's fightingIndex 0, not the drag: the item with uiIndex 0
        // sits in One and Two is left empty.
        Assert.Equal(0, ((PetEquipItem)Find(view, "One").GetComponent<PetEquipSlot>().m_item).uiIndex);
        Assert.Null(Find(view, "Two").GetComponent<PetEquipSlot>().m_item);
    }

    [Fact]
    public void EvolutionArrowsGoThroughThePetsStrongestFirst()
    {
        // The Hawk (force 10) in the first slot, the Wolf (force 11) in the second.
        GameObject view = Open(Info(false, 0, 0, 201, 101));
        PetSkillElement panel = view.GetComponentInChildren<PetSkillElement>(true);
        // With the Wolf (11) ahead of the Hawk (10), a Right from the Hawk stays on the Hawk: the
        // arrows stop at the last pet instead of wrapping.
        Tap(Find(view, "EvolutionBtn_1"));
        Tap(Find(view, "LeftArrow"));
        Assert.Equal("Wolf", panel.m_lblName.text);
        Tap(Find(view, "RightArrow"));
        Assert.Equal("Hawk", panel.m_lblName.text);
        Tap(Find(view, "RightArrow"));
        Assert.Equal("Hawk", panel.m_lblName.text);
    }

    [Fact]
    public void SoulTiersOpenFragmentsShowAndTheirButtonsAskTheServer()
    {
        GameObject view = Open(Info(false, 3, 15, 101));
        // Pet_1 opens the soul tab, which asks the server for the pet info again.
        Tap(Find(view, "Pet_1"));
        Sent<CGMobilePetInfoReq>();
        // With isSoulStart false, the low tier stays locked until its unlock answer arrives.
        Assert.True(Find(view, "LowLock").activeSelf);
        Tap(Find(view, "LowUnlockBtn"));
        Assert.Equal(0u, Sent<CGMobilePetSoulStartReq>().soulType);
        Feed(new GCMobilePetSoulStartRst { soulType = 0 });
        // The level (35) opens the low and middle tiers; the high one opens at 40.
        Assert.False(Find(view, "LowLock").activeSelf);
        Assert.True(Find(view, "MiddleUnlock").activeSelf);
        Assert.True(Find(view, "HighLock").activeSelf);
        Assert.Equal(new[] { "1/1", "1/1", "0/1" }, new[] { Count(view, "Low1"), Count(view, "Low2"), Count(view, "Low3") });
        Assert.Equal("2", Find(view, "LowSouls").GetComponent<UILabel>().text);
        Assert.Equal("2/3", Find(view, "Plunders").GetComponent<UILabel>().text);

        Tap(Find(view, "MiddleSoulBtn"));
        // soulType is the tier's index: the middle tier's composite sends 1, while the low tier's
        // draw and quick rob send 0.
        Assert.Equal(1u, Sent<CGMobilePetSoulCompositeReq>().soulType);
        Tap(Find(view, "LowDrawSoulBtn"));
        Assert.Equal(0u, Sent<CGMobilePetSoulDrawReq>().soulType);
        Tap(Find(view, "LowQuickRobBtn"));
        Assert.Equal(0u, Sent<CGPetSoulQuickPlunderReq>().soulType);
        // The change notice sets the low fragments to 7, all three bits, so Low3 turns to "1/1".
        Feed(new GCMobilePetSoulChangeNtf { soul = 2, soulFragment = 7, soulType = 0 });
        Assert.Equal("1/1", Count(view, "Low3"));
    }

    [Fact]
    public void PlunderTargetsListThePlayersAndAWonPlunderShowsTheFragmentOnTheVictoryScreen()
    {
        // isSoulStart true means no unlock step is needed before the soul buttons.
        GameObject view = Open(Info(true, 3, 0, 101));
        Tap(Find(view, "Pet_1"));
        Tap(Find(view, "LowSoulBtn"));
        Assert.Equal(0u, Sent<CGMobilePetSoulPlunderMatchReq>().soulType);
        GCMobilePetSoulPlunderMatchRst match = new GCMobilePetSoulPlunderMatchRst { soulType = 0 };
        // Only roleList[1] is filled and the empty slot 0 makes no row, so a single row shows; its
        // RobBtn_1 keeps the slot's index 1, which the plunder request carries as roleIndex.
        match.roleList[1] = new PetSoulPlunderTargetInfo { roleId = 77, roleName = "Thief", roleLevel = 30, soulFragmentId = 12103, fightingPet = 201 };
        Feed(match);
        UIVisitor target = Assert.Single(Cells<UIVisitor>(Find(view, "Players")));
        // Labels 0, 1, 3 and 5 hold the name, "Lv" with the level, the fragment and the fighting
        // pet's name; 2 and 4 are not checked.
        Assert.Equal(new[] { "Thief", "Lv30", "C", "Hawk" }, new[] { target.labels[0].text, target.labels[1].text, target.labels[3].text, target.labels[5].text });

        Tap(Find(view, "RobBtn_1"));
        Assert.Equal(1u, Sent<CGMobilePetSoulPlunderReq>().roleIndex);
        GCMobilePetSoulPlunderRst plunder = new GCMobilePetSoulPlunderRst { roleIndex = 1, plunderCount = 2 };
        plunder.remotePlayerInfo.playerID = 900;
        // The answer's playerID 900 becomes the remote player found in the level that the map
        // switch opens; RunUntil waits up to 300 frames for that level.
        Feed(plunder);
        Assert.Equal("1/3", Find(view, "Plunders").GetComponent<UILabel>().text);
        Feed(new GCMobileSwitchMap { switchRst = 30000, tgtMapID = 2013 });
        Assert.True(RunUntil(() => GameStatePlay.Instance() != null && _Level.Instance() != null, 300));
        Assert.NotNull(ActorManager.Instance().GetRemotePlayer(900));
        Feed(new GCMobileCopyScore());
        // An empty score still brings the win panel after three frames, with its Pet part on and
        // one chip row for the plundered fragment.
        EngineLoop.RunFrames(3);
        GameObject won = ComponentSingleton<LevelClearingUI>.Ins.GetWinObj();
        Assert.True(Find(won, "Pet").activeSelf);
        Assert.Equal("C", Assert.Single(Cells<UIVisitor>(Find(won, "Chips"))).labels[1].text);
        // The page the battle was started from is recorded as the pet menu.
        Assert.Equal(GUIMenuConfig.E_UINameType.MenuPet, GameInfo.Instance().BeforeBattlePage);
    }

    [Fact]
    public void RevengeTabListsThoseWhoPlunderedThePlayer()
    {
        GameObject view = Open(Info(true, 0, 0, 101));
        GCMobilePetRevengeListRst list = new GCMobilePetRevengeListRst { isLastPage = true };
        list.revengeList[0] = new PetRevengeInfo { roleId = 5, roleName = "Robber", roleLevel = 12, plunderSoulFragmentId = 12101, soulFragmentNum = 2 };
        // The list is fed before Pet_2 opens the revenge tab, and the tab shows what was already
        // stored.
        Feed(list);
        Tap(Find(view, "Pet_2"));
        Assert.True(Find(view, "Revenge").activeSelf);
        PetRevengeElement row = Assert.Single(Cells<PetRevengeElement>(Find(view, "Revenge")));
        Assert.Equal("Robber", row.m_nameLabel.text);
        // soulFragmentNum 2 shows as "x2".
        Assert.Equal("x2", row.m_fragmentCount.text);
    }

    [Fact]
    public void QuickPlunderOfAFullTierIsRefusedOnTheScreenAndSendsNothing()
    {
        // Low fragments 7 fill the low tier, so its quick rob opens the message box and sends
        // nothing, while the middle tier's request goes out; Got holds just that one, with
        // soulType 1.
        GameObject view = Open(Info(true, 7, 0, 101));
        Tap(Find(view, "Pet_1"));
        Tap(Find(view, "LowQuickRobBtn"));
        Tap(Find(view, "MiddleQuickRobBtn"));
        Assert.True(ComponentSingleton<MSGBoxUI>.Ins.IsShow);
        Assert.Equal(1u, Sent<CGPetSoulQuickPlunderReq>().soulType);
        Assert.Single(Got<CGPetSoulQuickPlunderReq>());
    }

    [Fact]
    public void ThePetGuidesPressAndALaterPressEachFeedTheShownPet()
    {
        EnterTown(10);
        FeedGuidesAchieved(1);
        // The Wolf, in the second place, fights: the screen shows it.
        GCMobilePetInfo info = Info(false, 0, 0, 201, 101);
        // fightingPet 1 is the Wolf's index, because 101 is the second pet given.
        info.petInfo.fightingPet = 1;
        Feed(info);
        // hint keeps stepping frames until the newbie screen's arrow label shows the given text,
        // so each tap must bring the next hint.
        Func<string, bool> hint = text => RunUntil(() => View<NewbieUI>() != null && Label(View<NewbieUI>(), "m_arrowlabel") == text);
        Assert.True(hint("Tap your hero."));
        Tap(View<MainUI>(), "HeroBtn");
        Assert.True(hint("Your pets live here."));
        Tap(View<CommonUI>(), "List/Common_1");
        Assert.True(hint("Press a soul to raise your pet's level."));
        PetSkillElement shown = View<PetUI>().GetComponentInChildren<PetSkillElement>();
        Assert.Equal("Wolf", shown.m_lblName.text);

        // The press is held for a frame before release; the release finishes guide 2 and the
        // level-up asks for pet 1 at soul tier 0.
        shown.m_goLowSoul.SendMessage("OnPress", true);
        EngineLoop.RunFrame();
        shown.m_goLowSoul.SendMessage("OnPress", false);
        Assert.Equal(2u, Sent<CGMobileGuideFinish>().guideID);
        CGMobilePetLevelupReq ask = Sent<CGMobilePetLevelupReq>();
        Assert.Equal(new[] { 1u, 0u }, new[] { ask.petIndex, ask.soulType });
        // The answer arrives before the middle soul press, so that press sends its own request
        // with tier 1.
        Feed(new GCMobilePetLevelupRst { petIndex = 1, soulType = 0, rst = 0, newPetType = 101, newExp = 5 });
        shown.m_goMiddleSoul.SendMessage("OnPress", true);
        EngineLoop.RunFrame();
        CGMobilePetLevelupReq again = Sent(ask);
        Assert.Equal(new[] { 1u, 1u }, new[] { again.petIndex, again.soulType });
    }

    [Fact]
    public void ReleasingOneSoulAndPressingAnotherLevelsUpOnlyWithTheNewOne()
    {
        GameObject view = Open(Info(false, 0, 0, 101));
        Tap(Find(view, "EvolutionBtn_0"));
        PetSkillElement shown = view.GetComponentInChildren<PetSkillElement>(true);
        // The low soul is pressed and released and the middle one pressed before the low's answer
        // arrives; the next request then carries tier 1, so after a release only the soul still
        // pressed is used.
        shown.m_goLowSoul.SendMessage("OnPress", true);
        CGMobilePetLevelupReq ask = Sent<CGMobilePetLevelupReq>();
        shown.m_goLowSoul.SendMessage("OnPress", false);
        shown.m_goMiddleSoul.SendMessage("OnPress", true);
        Feed(new GCMobilePetLevelupRst { petIndex = 0, soulType = 0, rst = 0, newPetType = 101, newExp = 5 });
        Assert.Equal(1u, Sent(ask).soulType);
    }
}
