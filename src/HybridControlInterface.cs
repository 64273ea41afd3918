/// <summary>
/// A locally controlled actor that can run manual and AI input together (the auto-fight mode).
/// </summary>
public interface HybridControlInterface
{
    bool IsHybridInput();
}
