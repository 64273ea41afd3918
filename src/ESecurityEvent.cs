/// <summary>
/// GCSecurityInfo.eventType: the account security event the server reports.
/// </summary>
public enum ESecurityEvent
{
}
