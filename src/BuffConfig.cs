/// <summary>
/// One buff of the buff table (BuffConfigManager). A buff changes up to three properties
/// (m_eProperty, m_ePropEx1, m_ePropEx2), each by its factor and value through m_eOp, for
/// m_fDuration seconds, again every m_fOpInterval seconds when that is above 0.
/// </summary>
public class BuffConfig
{
    public int m_iType;
    public string m_strName;
    public string m_strDesc;
    public string m_Icon;
    public bool m_bIsDebuff;
    public EBuffOp m_eOp;
    public E_PROPERTY m_eProperty;
    public float m_fFactor;
    public float m_fValue;
    public E_PROPERTY m_ePropEx1;
    public float m_fFactorEx1;
    public float m_fValueEx1;
    public E_PROPERTY m_ePropEx2;
    public float m_fFactorEx2;
    public float m_fValueEx2;
    /// <summary>
    /// Factors and values are scaled by the level's power factor (GameInfo.AdaptPowerFactor).
    /// </summary>
    public bool m_bAdaptByPower;
    public float m_fDuration;
    public float m_fOpInterval;
    public float m_fAddScale;
    public string m_VFXPrefab;
    public string m_SFX;
}
