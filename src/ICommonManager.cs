/// <summary>
/// A sub-system of the common menu (bag, skills, pets...) that CommonUIManager switches to and from.
/// </summary>
public interface ICommonManager
{
    void OnEnter();

    void OnExit();

    void OnReset();
}
