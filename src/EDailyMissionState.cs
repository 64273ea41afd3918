/// <summary>
/// What a rank-reward event does to its row: adds (or reuses) one, or frees it.
/// </summary>
public enum EDailyMissionState
{
    NewData = 0,
    Delete,
}
