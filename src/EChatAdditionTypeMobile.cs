/// <summary>
/// What a chat message carries besides its text.
/// </summary>
public enum EChatAdditionTypeMobile
{
    E_ADDITION_NULL = 0,
    E_ADDITION_JOIN_COPY = 1,
    E_ADDITION_JOIN_BLOODCASTLE = 2,
    E_ADDITION_VOICE = 3,
}
