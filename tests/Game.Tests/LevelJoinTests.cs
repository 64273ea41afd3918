/*
 * Feeds server messages after EnterTown and checks that the hero's pet and the NPC button take
 * part in the level and the town. The pet test feeds the pet info, the map entry naming pet 88 and
 * the HUD hook before EnterLevel, because the pet and its bar arrive as the level is built. The
 * NPC test moves the hero in and out of range and reads the button after each frame.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The level's parts that earlier had no join: the hero's pet, the NPC button, the hero's hits in the
// level statistics, and the mends their tests showed.
public class LevelJoinTests : LevelTest
{
    [Fact]
    public void TheHerosFightingPetComesIntoTheLevelWithHimAndThePetSoulRulesTakeItUp()
    {
        EnterTown();
        GCMobilePetInfo petInfo = new GCMobilePetInfo();
        petInfo.petInfo.fightingPet = 1;
        petInfo.petInfo.pets[1] = new PetData() { petType = 101, petMaxHp = 200 };
        Feed(petInfo);
        Feed(new GCEnterMap() { playerID = MyPlayerInfo.Instance().ID, playerPetId = 88, mapID = 2013 });
        List<uint> friends = new List<uint>();
        // Collects the IDs of actors given a friend-coloured HUD bar, and the pet's 88 must be
        // among them.
        GUIGlobalEvent.Instance().OnAddBattleHUD += (cam, head, id, color, frame, name) =>
        {
            if (color == BattleHUDUI.E_HUDColor_Type.Friend)
            {
                friends.Add(id);
            }
        };

        GameStatePlay play = EnterLevel(2013);
        EngineLoop.RunFrame();
        // The pet soul policy is chosen for level 2013, and the pet shares its master's team and
        // takes its config from type 101.
        Assert.IsType<GamePolicyPetSoul>(play.GamePolicy);
        LocalPlayer hero = ActorManager.Instance().LocalPlayer;
        Pet pet = ActorManager.Instance().GetPet(88);
        Assert.Same(hero, pet.Master);
        Assert.Same(pet, ActorManager.Instance().GetPetByMaster(hero));
        Assert.Equal(hero.ActorData.TeamID, pet.ActorData.TeamID);
        Assert.Equal("Wolf", pet.PetCfg.name);
        Assert.Contains(88u, friends);
    }

    [Fact]
    public void TheNpcButtonShowsWhileTheHeroStandsByAnNpcAndOpensItsTaskTalk()
    {
        EnterTown();
        Feed(new GCReceiveBagItemList() { bagType = (uint)BagType.EquipBlob });
        EngineLoop.RunFrames(2);
        Transform main = View<MainUI>();
        GameObject button = main.Find("NPCBtn").gameObject;
        Assert.False(button.activeSelf);

        LocalPlayer hero = ActorManager.Instance().LocalPlayer;
        // At x = 8 the hero is close enough for the button, and at the origin he is not. Each move
        // needs a frame before the button follows.
        hero.transform.position = new Vector3(8, 0, 0);
        EngineLoop.RunFrame();
        Assert.True(button.activeSelf);
        hero.transform.position = Vector3.zero;
        EngineLoop.RunFrame();
        Assert.False(button.activeSelf);
        hero.transform.position = new Vector3(8, 0, 0);
        EngineLoop.RunFrame();
        // The tap opens the NPC's talk and hides the button.
        Tap(main, "NPCBtn");
        Assert.Equal("Need a blade sharpened?", Label(View<DialogUI>(), "Text"));
        Assert.False(button.activeSelf);
    }
}
