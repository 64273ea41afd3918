using UnityEngine;

/// <summary>
/// Loading a level: entered with the level's ID by ChangeGameState(EGameState.Loading, levelID).
/// </summary>
public class GameStateLoading : GameStateBase
{
    private int m_iLevelID;

    public int LevelID
    {
        get { return m_iLevelID; }
    }

    public override EGameState GetGameState()
    {
        return EGameState.Loading;
    }

    public override void OnEnter(object param = null)
    {
        m_iLevelID = (int)param;
        Logger.Log("Loading level " + m_iLevelID, typeof(GameStateLoading));
    }
}
