using System;
using UnityEngine;

/// <summary>
/// A row of the growth-reward screen: its title, its rewards (children made under itemParent) and the
/// button that claims it, which calls back with the row's tab and mission. A row is in use while it
/// shows (enableState).
/// </summary>
public class DailyMissionItem : MonoBehaviour
{
    public UILabel titleLabel;
    public UISprite bgSprite;
    public UIButton rewardButton;
    public UILabel rewardButtonText;
    public UILabel rewardLabel;
    public GameObject itemParent;
    public GameObject itemTemplate;

    public EDailyMsToggle type;
    public uint missionId;
    public Action<EDailyMsToggle, uint> callback;

    public bool enableState
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    private void Awake()
    {
        UIEventListener.Get(rewardButton.gameObject).onClick = OnRewardClick;
    }

    /// <summary>
    /// A new reward under itemParent, laid out after the others.
    /// </summary>
    public GameObject CreateChild()
    {
        if (itemTemplate == null)
        {
            return null;
        }
        GameObject go = NGUITools.AddChild(itemParent, itemTemplate);
        go.SetActive(true);
        UIGrid grid = itemParent.GetComponent<UIGrid>();
        if (grid != null)
        {
            grid.repositionNow = true;
        }
        return go;
    }

    private void OnRewardClick(GameObject go)
    {
        if (callback != null)
        {
            callback(type, missionId);
        }
    }
}
