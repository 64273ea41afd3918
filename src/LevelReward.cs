using UnityEngine;

/// <summary>
/// The block of one clear in the sweep rewards: its title, the rows behind its cells and the cell
/// template.
/// </summary>
public class LevelReward : MonoBehaviour
{
    public UILabel title;
    /// <summary>
    /// The grid of background rows (one per five cells).
    /// </summary>
    public GameObject BgParent;
    public GameObject tempalteBg;
    /// <summary>
    /// Where the cells go.
    /// </summary>
    public GameObject parent;
    public GameObject template;
}
