/// <summary>
/// Registers itself with CommonUIManager on construction so resets reach it. Its enter, exit and
/// reset hooks do nothing.
/// </summary>
public class CommonManager : ICommonManager
{
    public CommonManager()
    {
        CommonUIManager.Instance().registerCommonManager(this);
    }

    #region ICommonManager interface

    public void OnEnter()
    {

    }

    public void OnExit()
    {

    }

    public void OnReset()
    {

    }

    #endregion
}
