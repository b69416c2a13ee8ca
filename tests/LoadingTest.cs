/*
 * Starts at the loading scene, checks its progress text and loader while loading, then that the
 * loader is gone and the game shows 100 money.
 */
using Xunit;

public class LoadingTest : GameTest
{
    [Fact]
    public void LoadingScreenShowsProgressThenLoadsTheGame()
    {
        Start(0);
        Run("wait 0.2", "show");
        Assert.Contains("LoadingText: Loading... ", log.ToString());
        Assert.NotNull(UnityEngine.GameObject.Find("LevelLoader"));
        Run("wait 1");
        Assert.Null(UnityEngine.GameObject.Find("LevelLoader"));
        Assert.Equal("x100", Shown("Money"));
    }
}
