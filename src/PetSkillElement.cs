using UnityEngine;

/// <summary>
/// The panel of the chosen pet on the pet screen: its picture, name, level, force, stars and
/// properties, the owned souls and the three hold-to-level soul buttons.
/// </summary>
public class PetSkillElement : UIVisitor
{
    /// <summary>
    /// The properties the panel lists, in order.
    /// </summary>
    private static readonly E_PROPERTY[] ms_properties = { E_PROPERTY.MAX_HP, E_PROPERTY.ATK, E_PROPERTY.HIT, E_PROPERTY.DODGE, E_PROPERTY.CRI, E_PROPERTY.CRI_ADD };

    public UISprite m_petPic;
    public UILabel m_lblName;
    public UILabel m_lblLevel;
    public UILabel m_lblForce;
    public UILabel m_lblProperty;
    public UIVisitor m_stars;
    /// <summary>
    /// The owned low, middle and high souls.
    /// </summary>
    public UILabel[] m_arrLblSoul;
    public GameObject m_goLowSoul;
    public GameObject m_goMiddleSoul;
    public GameObject m_goHighSoul;

    /// <summary>
    /// Whether the panel shows its pet's picture.
    /// </summary>
    public bool petSkillModleShow;

    private DragonData m_petData;

    public DragonData PetData
    {
        get { return m_petData; }
    }

    /// <summary>
    /// The names of the listed properties.
    /// </summary>
    public static string[] GetPetPropertyDesc()
    {
        string[] desc = new string[ms_properties.Length];
        for (int i = 0; i < desc.Length; i++)
        {
            desc[i] = GUIHelper.ConvertRealProperty(ms_properties[i]);
        }
        return desc;
    }

    /// <summary>
    /// The pet's values of the listed properties.
    /// </summary>
    public static int[] GetPetPropertyValue(DragonData data)
    {
        int[] values = new int[ms_properties.Length];
        for (int i = 0; data.property != null && i < values.Length; i++)
        {
            values[i] = (int)data.property.getStaticProperty(ms_properties[i]);
        }
        return values;
    }

    /// <summary>
    /// Shows as many of the star sprites as the pet has stars.
    /// </summary>
    public static void RefreshPetStar(UIVisitor stars, int star)
    {
        for (int i = 0; i < stars.sprites.Length; i++)
        {
            stars.sprites[i].enabled = i < star;
        }
    }

    public void RefreshCurInfo(DragonData data)
    {
        m_petData = data;
        Index = data.uiIndex;
        m_lblName.text = data.GetPetName() + data.GetEvolutionStr();
        m_lblName.color = data.GetEvolotionColor;
        m_lblLevel.text = data.GetLevelStr();
        m_lblForce.text = data.force.ToString();
        string[] desc = GetPetPropertyDesc();
        int[] values = GetPetPropertyValue(data);
        string text = string.Empty;
        for (int i = 0; i < desc.Length; i++)
        {
            text += desc[i] + " " + values[i] + "\n";
        }
        m_lblProperty.text = text;
        RefreshPetStar(m_stars, data.cfg.star);
        SetModleView(data.uiIndex);
    }

    /// <summary>
    /// Shows the picture of the pet of that list place, if it is the panel's pet.
    /// </summary>
    public void SetModleView(int uiIndex)
    {
        petSkillModleShow = m_petData != null && m_petData.uiIndex == uiIndex;
        if (petSkillModleShow)
        {
            m_petPic.atlas = m_petData.iconBodyAtlas;
            m_petPic.spriteName = m_petData.iconBodyName;
        }
    }
}
