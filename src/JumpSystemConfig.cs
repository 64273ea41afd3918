/// <summary>
/// One jump to a feature (JumpSystemConfigMgr, JumpSystemManager.JumpSystem): the player level it
/// needs, whether the open menus close at once, all of them or only the caller's, or once the
/// server answers, the JumpSystemManager method that opens the feature, and a method sent to the
/// screen mMenuType once it opens.
/// </summary>
public class JumpSystemConfig
{
    public int mId;
    public int mLevelLimit;
    public bool mNeedServerCallback;
    public bool mNeedCloseAll;
    public string mCallMethod;
    public int mMenuType;
    public string mCallMenuMethod;
}
