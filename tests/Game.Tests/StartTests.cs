/*
 * Starts the server and the game director, then checks that the program reaches the town through a
 * single Loading state and records the town's level and the local server address in GameInfo.
 */
using UnityEngine;
using Xunit;

public class StartTests : EngineTest
{
    [Fact]
    public void ProgramStartsLogsInAndEntersTheTownThroughLoading()
    {
        GameServer server = StartServer();
        System.Collections.Generic.List<string> changes = new System.Collections.Generic.List<string>();
        // The handler is added before the director starts, so the first state change is caught.
        // Each matching log line is cut to begin at ChangeGameState, so any prefix is dropped and
        // the exact sequence can be compared.
        Application.logMessageReceived += (condition, stack, type) =>
        {
            if (condition.Contains("ChangeGameState"))
            {
                changes.Add(condition.Substring(condition.IndexOf("ChangeGameState")));
            }
        };
        GameDirector director = StartDirector();
        Assert.True(GameDirector.Instance());
        Assert.NotNull(director.GetComponent<CatchException>());

        Assert.True(RunUntil(() => director.CurGameState is GameStateCity));
        Assert.Equal(new[] { "ChangeGameState None -> Loading", "ChangeGameState Loading -> City" }, changes.ToArray());
        Assert.Equal(server.TownLevelID, GameInfo.Instance().LevelID);
        Assert.Equal("127.0.0.1", GameInfo.Instance().ServerList[0].ip);
    }
}
