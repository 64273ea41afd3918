/// <summary>
/// One system broadcast text (MailConfigManager), by its reason: content takes argCount arguments
/// ({0}...), showinworld also shows it in the world channel, and priority puts it first.
/// </summary>
public class MailConfig
{
    public int ID;
    public string content;
    public int argCount;
    public bool showinworld;
    public bool priority;
}
