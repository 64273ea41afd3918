/// <summary>
/// A channel line of the crystal land as its screen lists it: its number, its name and how full it is.
/// </summary>
public struct stLine
{
    public int ID;
    public string Name;
    public ELineState State;

    public stLine(int iID, string strName, ELineState eState)
    {
        ID = iID;
        Name = strName;
        State = eState;
    }
}
