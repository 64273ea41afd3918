using UnityEngine;

/// <summary>
/// The small panel of a player picked in a list (a union member...): it shows the player's name over
/// the list that opened it, and closes on its close button.
/// </summary>
public class ChatOption : MonoBehaviour
{
    /// <summary>
    /// The list that opened the panel.
    /// </summary>
    public enum E_OptionType
    {
        Union,
    }

    public UIPanel m_panel;
    public UILabel m_nameLabel;
    public GameObject m_closeBtn;

    void Awake()
    {
        UIEventListener.Get(m_closeBtn).onClick = go => gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Puts the panel above the list's panels: its depth and its distance in front. Every list gets
    /// the same panel, whatever its type.
    /// </summary>
    public void SetPanelDepth(int depth, float z, E_OptionType type)
    {
        m_panel.depth = depth;
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3(pos.x, pos.y, z);
    }

    public void SetData(ulong roleId, string roleName)
    {
        m_nameLabel.text = roleName;
        gameObject.SetActive(true);
    }
}
