using UnityEngine;
using Xunit;

public class StartTests : EngineTest
{
    [Fact]
    public void DirectorStartsAndItsStateChangeGoesThroughLoading()
    {
        GameDirector director = StartDirector();
        Assert.True(GameDirector.Instance());
        Assert.NotNull(director.GetComponent<CatchException>());

        director.ChangeGameState(EGameState.Loading, 1401);
        EngineLoop.RunFrames(3);

        GameStateLoading loading = Assert.IsType<GameStateLoading>(director.CurGameState);
        Assert.Equal(1401, loading.LevelID);

        Object.Destroy(director.gameObject);
        EngineLoop.RunFrame();
        Assert.False(GameDirector.Instance());
    }
}
