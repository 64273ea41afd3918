/// <summary>
/// Where a Gotye voice message goes. The voice functions of MUChatManager that would take its values
/// are empty, so it names no target.
/// </summary>
public enum MUGotyeSendTarget
{
}
