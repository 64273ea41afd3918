/// <summary>
/// Operations on a transformation (CGTransOpReq.opType, GCTransOpRst.opType); the success code of
/// each is 847x1 with x its value (84711 active, 84721 equip, 84741 skill, 84751 star).
/// </summary>
public enum ETransOpType
{
    ETransActive = 1,
    ETransEquip = 2,
    ETransUpgradeSkill = 4,
    ETransUpgradeStar = 5,
}
