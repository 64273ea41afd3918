/// <summary>
/// A pet soul fight: the pets fight on their masters' sides, each with its bar over its head; a pet
/// stays on the field when it falls.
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
}
