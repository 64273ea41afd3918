/// <summary>
/// The money and experience the server gives a level that the client runs itself
/// (GCCopyProcDropMoneyExp: the total and the number of monsters it is shared among): each of those
/// monsters that dies drops its share of the money as gold and earns its share of the experience. The
/// money adds up as it is picked up, and both are reported to the server when the level's boss dies or
/// the level is left.
/// </summary>
public class LocalLevelDropManager
{
    private const uint GOLD_ITEM_ID = 65535;

    uint m_levelMoney;
    uint m_levelExp;
    uint m_monsterNum;
    uint m_deadNum;
    uint m_pickedMoney;
    uint m_assignedExp;

    public LocalLevelDropManager()
    {
        GamePlayEvent.Instance().OnCopyProcDropMoneyExp += HandleOnCopyProcDropMoneyExp;
        GamePlayEvent.Instance().OnMonsterDead += HandleOnMonsterDead;
    }

    public void LocalPickMoney(uint money)
    {
        m_pickedMoney += money;
    }

    /// <summary>
    /// Reports the money picked and the experience earned since the last report, if any.
    /// </summary>
    public void SendAssignedMondyExpToServer()
    {
        if (m_pickedMoney == 0 && m_assignedExp == 0)
        {
            return;
        }
        NetworkProxy.SendIncopyMoneyExpGainReq(m_pickedMoney, m_assignedExp);
        m_pickedMoney = 0;
        m_assignedExp = 0;
    }

    private void HandleOnCopyProcDropMoneyExp(uint uiMoney, uint uiExp, uint uiMonsterNum)
    {
        m_levelMoney = uiMoney;
        m_levelExp = uiExp;
        m_monsterNum = uiMonsterNum;
        m_deadNum = 0;
    }

    /// <summary>
    /// Even shares; the last monster also takes what they leave. A monster that stands for an item
    /// counts as no kill.
    /// </summary>
    private void HandleOnMonsterDead(Monster m, int iSkillIdx)
    {
        if (m == null || m_deadNum >= m_monsterNum || GameInfo.Instance().IsServerControl || (m.MonsterCfg != null && m.MonsterCfg.Isitem))
        {
            return;
        }
        m_deadNum++;
        bool bLast = m_deadNum == m_monsterNum;
        m_assignedExp += m_levelExp / m_monsterNum + (bLast ? m_levelExp % m_monsterNum : 0);
        uint uiMoney = m_levelMoney / m_monsterNum + (bLast ? m_levelMoney % m_monsterNum : 0);
        if (uiMoney == 0)
        {
            return;
        }
        PickableItem gold = BattleHelper.CreatePickableItem(GameStatePlay.GetDropItemPrefab(GOLD_ITEM_ID), m.Position);
        if (gold != null)
        {
            gold.ItemInst = null;
            gold.LocalDropMoney = (int)uiMoney;
            gold.Init();
        }
    }
}
