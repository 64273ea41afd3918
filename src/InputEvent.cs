/// <summary>
/// One screen gesture handed to an IInputHandler; deltaPinch is the change of the two-finger
/// spread since the last frame (positive: the fingers move apart).
/// </summary>
public class InputEvent
{
    public float deltaPinch;
}
