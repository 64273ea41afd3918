using UnityEngine;

/// <summary>
/// One cell of the daily-task board: its place on the board (0 is the start) and its config. A press
/// on it shows its hint where it was pressed (the chest's cell shows the coming round chest's items);
/// letting go hides it.
/// </summary>
public class DailyTaskGridSpawn : MonoBehaviour
{
    public int mIndex;
    public GridConfigForDailyTaskConfig gridCfg;

    public bool isOrigin()
    {
        return mIndex == 0;
    }

    /// <summary>
    /// A task cell with no task multiplier (quality 0) holds the chest.
    /// </summary>
    private bool IsChest()
    {
        return !isOrigin() && gridCfg != null && !gridCfg.isRandGird && gridCfg.quality == 0;
    }

    private void OnPress(bool pressed)
    {
        int chests = DailyTaskInfo.Instance().roundValuableBoxStates.Length;
        if (pressed && IsChest())
        {
            if (chests > 0)
            {
                GUIGlobalEvent.Instance().DailyTaskBoxModlePressEvent(Input.mousePosition, Mathf.Min(DailyTaskInfo.Instance().round, chests - 1));
            }
            return;
        }
        if (pressed)
        {
            GUIGlobalEvent.Instance().RefreshDailytaskGridHint(this, Input.mousePosition);
        }
        GUIGlobalEvent.Instance().DailyTaskGridHintPressEvent(pressed);
    }
}
