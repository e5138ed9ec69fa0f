using System.Linq;
using UnityEngine;
using Xunit;

public class GamesTests : GameTest
{
    /// <summary>A face that each icon of game 7 asks for, by CurrentFace - 1.</summary>
    static readonly string[] IconFace =
    {
        "oy=0.2", "oy=-0.2", "MouthOpen=50 EyeClosure=20", "MouthOpen=50 EyeClosure=20", "ox=-0.2", "ox=0.2",
        "MouthOpen=50", "MouthOpen=50 oz=0.2", "MouthOpen=50 oz=-0.2", "Smile=50", "LipCornerDepressor=50", ""
    };

    /// <summary>Game 7 running with a face that no icon asks for (head tilted alone), until the first icon falls.</summary>
    static FacesController FirstIcon()
    {
        Play("scene game7", "face oz=0.2", "click", "frames 55");
        return Host.FindAll<FacesController>().Single();
    }

    [Fact]
    public void Game3EyeClosureFlapsTheBirdAndTheBottomEndsTheRun()
    {
        Play("scene game3", "click", "frames 5");
        var bird = Find("Bird");
        Assert.Equal(0, bird.transform.position.y);

        Play("face EyeClosure=20", "frames 5");
        Assert.True(bird.transform.position.y > 0.2f);
        Assert.Equal(RigidbodyType2D.Dynamic, bird.GetComponent<Rigidbody2D>().bodyType);
        Assert.False(Manager.EyeClose);

        Play("face EyeClosure=0", "frames 100");
        Assert.Equal(GameState.Finish, Manager.gameState);
    }

    [Fact]
    public void Game7AMissedIconIsGoneOnceItFallsPastTheBottom()
    {
        var icon = FirstIcon();
        Object.Destroy(Find("Spawn7"));
        Play("frames 370");
        Assert.False(icon == null);

        Play("frames 20");
        Assert.True(icon == null);
        Play("face " + IconFace[icon.CurrentFace - 1], "frames 2");
        Assert.Equal(0, Manager.score);
    }

    [Fact]
    public void GameListener7SetsTheFlagsThatTheFaceCallsFor()
    {
        Play("scene game7", "face ox=0.2 oy=-0.2 MouthOpen=30 EyeClosure=10 LipCornerDepressor=25");
        Assert.True(GameListener7.TaiTou && GameListener7.YouNiu && GameListener7.MouthOpen && GameListener7.Sad);
        Assert.True(GameListener7.LeftEyeClose && GameListener7.RightEyeClose);
        Assert.False(GameListener7.DiTou || GameListener7.ZuoWai || GameListener7.YouWai || GameListener7.ZuoNiu);
        Assert.False(GameListener7.Smile || GameListener7.Normal);

        Play("face ox=0.1 oz=0.05 oy=-0.1 Smile=20 EyeClosure=8 MouthOpen=20");
        Assert.True(GameListener7.Normal);
        Assert.False(GameListener7.TaiTou || GameListener7.ZuoWai || GameListener7.YouNiu || GameListener7.Smile);
        Assert.False(GameListener7.LeftEyeClose || GameListener7.MouthOpen || GameListener7.Sad);

        Play("noface");
        Assert.True(GameListener7.Normal);
    }
}
