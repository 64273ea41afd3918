/// <summary>
/// A fight of the arena's record: whom the player fought, when, how it ended for the player and how
/// far the rank moved.
/// </summary>
public class QualifyRecord
{
    /// <summary>
    /// How the fight ended for the player: as the challenger (WIN, LOSS) or as the one challenged.
    /// </summary>
    public enum Type
    {
        WIN = 0,
        LOSS,
        DEFENSEWIN,
        DEFENSELOSS,
    }

    public string playerName;
    public E_JOB_TYPE job;
    public uint vipLv;
    /// <summary>
    /// Seconds since 1970 (GMT).
    /// </summary>
    public uint time;
    public uint rankRise;
    public bool activeChallenge;
    public Type winType;

    public QualifyRecord(QualifyingChallengeRecord record)
    {
        playerName = record.targetName;
        job = (E_JOB_TYPE)record.targetClass;
        vipLv = record.targetVipLev;
        time = record.challengeTime;
        rankRise = record.challengeChangedRank;
        activeChallenge = record.activeChallenge != 0;
        bool success = record.challengeSuccess != 0;
        if (activeChallenge)
        {
            winType = success ? Type.WIN : Type.LOSS;
        }
        else
        {
            // The challenger's success is the player's loss.
            winType = success ? Type.DEFENSELOSS : Type.DEFENSEWIN;
        }
    }
}
