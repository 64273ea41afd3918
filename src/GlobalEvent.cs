/// <summary>
/// The hub that the message handlers and the UI raise their events into. Its parts by area are in
/// GlobalEvent.<Area>.cs.
/// </summary>
public partial class GlobalEvent
{
    /// <summary>
    /// A level's score as the server reports it at the end of a copy.
    /// </summary>
    public struct stLevelPrizeParam
    {
        public int iMoney;
        public int iExp;
        public int iReputation;
        public int iStar;
        public int iMaxHit;
        public int iMaxHitPrize;
        public int iMaxDamage;
        public int iMaxDamagePrize;
        public int iKillCount;
        public int iKillPrize;
        public uint timeUsed;
        public bool bIsFastest;
        public float fQteDuration;
    }

    static GlobalEvent ms_Instance;

    GlobalEvent()
    {
    }

    public static GlobalEvent Instance()
    {
        if (ms_Instance == null)
        {
            ms_Instance = new GlobalEvent();
        }
        return ms_Instance;
    }
}
