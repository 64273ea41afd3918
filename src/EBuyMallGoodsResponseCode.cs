/// <summary>
/// The result of buying goods in the mall.
/// </summary>
public enum EBuyMallGoodsResponseCode
{
    E_BMGRC_SUCCESS = 0,
}
