/// <summary>
/// What the state button of a manor's detail view does.
/// </summary>
public enum EUnionManorDetailBtnType
{
    UNKNOW,
    BID,
    BIDRANK,
    ENTERFIGHT,
}
