/// <summary>
/// The hit states BattleHelper's periodic server-side hit check sends: HatredOwner while some
/// monster's input runs, HatredOur while every monster's is paused.
/// </summary>
public enum eMobileState
{
    HatredOwner = 0x100,
    HatredOur = 0x101,
}
