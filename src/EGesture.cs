/// <summary>
/// What a QTE step asks of the player's finger.
/// </summary>
public enum EGesture
{
    Tap,
    Left,
    Right,
    ContinueCut,
}
