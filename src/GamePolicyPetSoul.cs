/// <summary>
/// A pet soul fight: the pets fight on their masters' sides, each with its bar over its head; a pet
/// stays on the field when it falls. Won, it shows the plundered fragment on the clearing screen.
/// </summary>
public class GamePolicyPetSoul : GamePolicyBase
{
    public GamePolicyPetSoul(LevelConfig cfg)
        : base(cfg)
    {
    }

    public override void OnPetInited(Actor actor)
    {
        base.OnPetInited(actor);
        Pet pet = actor as Pet;
        if (pet == null || pet.Master == null)
        {
            return;
        }
        pet.ActorData.TeamID = pet.Master.ActorData.TeamID;
        bool bMine = pet.Master.PlayerType == EPlayerType.Local;
        GUIGlobalEvent.Instance().AddBattleHUD(UnityEngine.Camera.main, pet.HeadTransform, pet.ID,
            bMine ? BattleHUDUI.E_HUDColor_Type.Friend : BattleHUDUI.E_HUDColor_Type.Enemy,
            BattleHUDUI.E_HUDFrame_Type.Player, string.Empty);
    }

    /// <summary>
    /// The plunder is won: the players stop and the clearing screen shows the fragment taken.
    /// </summary>
    public override void HandleOnMobileCopyScore(ref GlobalEvent.stLevelPrizeParam param)
    {
        foreach (Actor actor in ActorManager.Instance().Actors)
        {
            if (actor != null)
            {
                actor.SetInputPaused(true, false);
            }
        }
        PetManager pets = PetManager.Instance();
        ComponentSingleton<LevelClearingUI>.Ins.Show();
        GUIGlobalEvent.Instance().SetPetWinDatas(pets.PlunderSoulType, 1, PetUI.GetNumSpriteName(pets.PlunderSoulType, pets.PlunderChip));
    }
}
