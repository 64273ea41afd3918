using UnityEngine;

/// <summary>
/// The sweep rewards' list: the scroll content that is copied for each showing, the block and end
/// templates and the close button.
/// </summary>
public class LevelRewardUI : MonoBehaviour
{
    public GameObject parent;
    public GameObject template;
    public GameObject raidEndTemplate;
    public GameObject closeBt111;
}
