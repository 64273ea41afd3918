using UnityEngine;

/// <summary>
/// One cell of the daily-task board: its place on the board (0 is the start) and its config.
/// </summary>
public class DailyTaskGridSpawn : MonoBehaviour
{
    public int mIndex;
    public GridConfigForDailyTaskConfig gridCfg;

    public bool isOrigin()
    {
        return mIndex == 0;
    }
}
