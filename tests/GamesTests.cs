using UnityEngine;
using Xunit;

public class GamesTests : GameTest
{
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
