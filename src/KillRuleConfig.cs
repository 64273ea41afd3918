/// <summary>
/// One kill notice of the sacred ruins (KillRuleConfigManager): its text ({0} and {1} take up to
/// ArgCount role names), the background and voice it shows with, and the rule (HalidomRuleID) it
/// reports.
/// </summary>
public class KillRuleConfig
{
    public byte ID;
    public string Notice;
    public int ArgCount;
    public string Background;
    public string Voice;
    public byte RuleType;
}
