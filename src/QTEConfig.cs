/// <summary>
/// One boss QTE (QTEConfigManager): its steps, in order. Each step waits StartTime, then asks for a
/// gesture within QTETime, scoring Score on success and losing Punish on a miss.
/// </summary>
public class QTEConfig
{
    public int ID;
    public QTEStep[] Steps;
}
