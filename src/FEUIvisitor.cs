/// <summary>
/// A row of the fight evaluation: the system it rates and the bar of its power percent.
/// </summary>
public class FEUIvisitor : UIVisitor
{
    public E_FIGHTEVALUATION_TYPE m_sysType;
    public UIProgressBar m_progressBar;
}
