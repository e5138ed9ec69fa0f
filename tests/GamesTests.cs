/*
 * Drives games 1 to 7 through the command host: "face" commands feed face readings, "frames"
 * advances time, and "touch" or "bump" raise collisions. Each test then checks positions, score
 * and game state on GameManager. Each test begins from the fresh launch that the base constructor
 * sets up, so state built by one Play call carries into the next Play in the same test but not
 * into other tests. The game 7 tests share IconFace and FirstIcon, and look up the face an icon
 * wants through its CurrentFace.
 */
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
        // Single() throws unless exactly one icon exists at this point, so callers always work
        // with the first icon alone.
        return Host.FindAll<FacesController>().Single();
    }

    [Fact]
    public void Game1HeadTurnsSteerTheShooterAndItsGunShootsTheEnemies()
    {
        // A frame runs between the click and the head turn, and the shooter's height is then
        // expected to stay at -2.22, compared to two decimals.
        Play("scene game1", "click", "frames 1", "face ox=0.2", "frames 25");
        var shooter = Find("Shooter").transform;
        Assert.Equal(-2.22f, shooter.position.y, 2);
        // The roll the other way, oz=-0.2, is what moves the shooter sideways, to x 0.78 after 25
        // frames.
        Play("face oz=-0.2", "frames 25");
        Assert.Equal(0.78f, shooter.position.x, 2);

        // After twenty more frames a bullet is in the scene to touch, and its hit on a tank adds
        // one to the score.
        Play("frames 20", "touch Bullet(Clone) Tank(Clone)");
        Assert.Equal(1, Manager.score);
    }

    [Fact]
    public void Game1ADyingEnemyTakesNoSecondHitAndAHitOnTheShooterStopsTheGun()
    {
        Play("scene game1", "click", "frames 70", "touch Bullet(Clone) Tank(Clone)");
        var tank = Find("Tank(Clone)");
        // The second touch lands while the tank hit first is still in the scene, and the score
        // staying at 1 shows the tank counts only once.
        Play("touch Bullet(Clone) Tank(Clone)", "frames 15");
        Assert.Equal(1, Manager.score);
        // The check uses UnityEngine.Object's equality, which reports a destroyed object as null
        // while the C# reference stays set, so Assert.Null would not see it.
        Assert.True(tank == null);

        Play("frames 45", "touch Shooter Tank(Clone)");
        // The bullet count taken right after the shooter is hit must be the same 30 frames later,
        // so the gun fires nothing once the run ends.
        int bullets = Host.FindAll<Bullet>().Count;
        Play("frames 30");
        Assert.Equal(GameState.Finish, Manager.gameState);
        Assert.Null(Find("Shooter"));
        Assert.Equal(bullets, Host.FindAll<Bullet>().Count);
    }

    [Fact]
    public void Game2FaceHeightSteersTheBoatAndPassingAGapScores()
    {
        Play("scene game2", "click", "frames 1");
        // The same height sample is fed eleven times with no frames between them, and only then
        // are frames run.
        for (int i = 0; i < 11; i++) Play("face py=480");
        Play("frames 100");
        Assert.Equal(0.75f, Manager.YPosRatio);
        Assert.Equal(-2.5f, Find("Boat").transform.position.y, 2);

        Play("frames 50", "touch Boat Gap");
        Assert.Equal(1, Manager.score);

        // The first stick hit ends the run, and the second hit, which comes after the finish, must
        // change neither the state nor the score.
        Play("touch Boat Stick(Clone)", "touch Boat Stick(Clone)");
        Assert.Equal(GameState.Finish, Manager.gameState);
        Assert.Equal(1, Manager.score);
    }

    [Fact]
    public void Game3EyeClosureFlapsTheBirdAndTheBottomEndsTheRun()
    {
        Play("scene game3", "click", "frames 5");
        var bird = Find("Bird");
        // Before any eye closure the bird stays at height 0 through five frames.
        Assert.Equal(0, bird.transform.position.y);

        Play("face EyeClosure=20", "frames 5");
        Assert.True(bird.transform.position.y > 0.2f);
        // The flap also switches the body to Dynamic, and EyeClose reads false again five frames
        // later.
        Assert.Equal(RigidbodyType2D.Dynamic, bird.GetComponent<Rigidbody2D>().bodyType);
        Assert.False(Manager.EyeClose);

        // With the eyes open the bird only falls, and within 100 frames the run finishes.
        Play("face EyeClosure=0", "frames 100");
        Assert.Equal(GameState.Finish, Manager.gameState);
    }

    [Fact]
    public void Game4HeadRollSteersTheCopterAndSticksAreGoneOnceTheyFallPastTheBottom()
    {
        Play("scene game4", "click", "frames 1", "face oz=0.3", "frames 25");
        var copter = Find("Copter").transform;
        // Rolling to oz=0.3 moves the copter left with a positive x scale. Rolling to -0.3 for 200
        // frames leaves it at exactly x 2.35, with the scale flipped to -0.2.
        Assert.True(copter.position.x < -0.9f);
        Assert.Equal(0.2f, copter.localScale.x);

        Play("face oz=-0.3", "frames 200");
        Assert.Equal(2.35f, copter.position.x);
        Assert.Equal(-0.2f, copter.localScale.x);

        // The stick reference is kept now, and the == null check after 400 frames is true once the
        // stick has been destroyed.
        var stick = Find("StickGame4(Clone)");
        Play("frames 400");
        Assert.True(stick == null);
    }

    [Fact]
    public void Game5SmilingRollsTheHeroOnAndSpawnsObstacles()
    {
        Play("scene game5", "click", "frames 1", "face Smile=50", "frames 60");
        // Sixty frames at Smile=50 scroll Ground1 past x -2 and leave an Enemy-tagged object
        // parented under Obstacles.
        Assert.True(Find("Ground1").transform.position.x < -2);
        Assert.Equal("Obstacles", GameObject.FindGameObjectWithTag("Enemy").transform.parent.gameObject.name);

        // One frame runs after the weaker smile so that the rotation and ground position are
        // sampled after the change; ten more frames must then leave both unchanged.
        Play("face Smile=10", "frames 1");
        var roller = Find("Roller").transform;
        Quaternion rotation = roller.rotation;
        float ground = Find("Ground1").transform.position.x;
        Play("frames 10");
        Assert.Equal(rotation, roller.rotation);
        Assert.Equal(ground, Find("Ground1").transform.position.x);

        // A bump with an enemy, followed by a click and a frame, ends the run and stops the screen
        // recorder.
        Play("bump Roller Enemy", "click", "frames 1");
        Assert.Equal(GameState.Finish, Manager.gameState);
        Assert.False(ScreenCorder._instance.isRecording);
    }

    [Fact]
    public void Game6BrowsStepTheEmojiAndAStarInARingScores()
    {
        // Each brow expression is followed by a bare face command before the frames run, and the
        // emoji's height is compared to three decimals.
        Play("scene game6", "click", "frames 1", "face BrowRaise=80", "face", "frames 20");
        var emoji = Find("Emoji");
        Assert.Equal(0.5f, emoji.transform.position.y, 3);
        Play("face BrowFurrow=80", "face", "frames 20");
        Assert.Equal(-0.7f, emoji.transform.position.y, 3);

        Huan ring = null;
        // Rings are polled one frame at a time for up to 2000 frames, until one whose parent shows
        // its star child turns up. If none appears, ring stays null and the touch below throws.
        for (int i = 0; i < 2000 && ring == null; i++)
        {
            Play("frames 1");
            ring = Host.FindAll<Huan>().FirstOrDefault(huan => huan.transform.parent.Find("star").gameObject.activeSelf);
        }
        // The touch runs inside Host.Frame, so it is handled within one frame. Catching the star
        // scores 1, empties StarNum and swaps the star for the ring background.
        Host.Frame(() => Host.Touch(emoji, ring.gameObject));
        Assert.Equal(1, Manager.score);
        Assert.Equal(0, Manager.StarNum);
        Assert.False(ring.transform.parent.Find("star").gameObject.activeSelf);
        Assert.True(ring.transform.parent.Find("huanbg").gameObject.activeSelf);
    }

    [Fact]
    public void Game7HoldingAnIconsExpressionScoresIt()
    {
        var icon = FirstIcon();
        // An icon with CurrentFace 3 reads IconFace[2], "MouthOpen=50 EyeClosure=20", and one
        // frame of that face does not score.
        Play("face " + IconFace[icon.CurrentFace - 1], "frames 1");
        Assert.Equal(0, Manager.score);

        // The face goes back to the tilt for 70 frames, then the matching face is set and replaced
        // at once by the tilt, and ten frames later the score is 10.
        Play("face oz=0.2", "frames 70", "face " + IconFace[icon.CurrentFace - 1], "face oz=0.2", "frames 10");
        Assert.Equal(10, Manager.score);
        Assert.True(icon.addScore.activeSelf);
        Assert.True(Find("ComeOn").transform.localScale.x > 0);

        // After 110 more frames the icon is gone, ComeOn is back to zero scale and the score has
        // not grown.
        Play("frames 110");
        Assert.True(icon == null);
        Assert.Equal(Vector3.zero, Find("ComeOn").transform.localScale);
        Assert.Equal(10, Manager.score);
    }

    [Fact]
    public void Game7AMissedIconIsGoneOnceItFallsPastTheBottom()
    {
        var icon = FirstIcon();
        // With Spawn7 destroyed, the test follows only the first icon.
        Object.Destroy(Find("Spawn7"));
        Play("frames 370");
        // The icon is still present after 370 frames and gone 20 frames later.
        Assert.False(icon == null);

        Play("frames 20");
        Assert.True(icon == null);
        // The kept reference still holds CurrentFace after the icon is destroyed, so the face it
        // asked for is shown; with the icon gone, that face scores nothing.
        Play("face " + IconFace[icon.CurrentFace - 1], "frames 2");
        Assert.Equal(0, Manager.score);
    }

    [Fact]
    public void GameListener7SetsTheFlagsThatTheFaceCallsFor()
    {
        // No click is sent; the flags are read right after the face command in the loaded scene.
        Play("scene game7", "face ox=0.2 oy=-0.2 MouthOpen=30 EyeClosure=10 LipCornerDepressor=25");
        Assert.True(GameListener7.TaiTou && GameListener7.YouNiu && GameListener7.MouthOpen && GameListener7.Sad);
        Assert.True(GameListener7.LeftEyeClose && GameListener7.RightEyeClose);
        Assert.False(GameListener7.DiTou || GameListener7.ZuoWai || GameListener7.YouWai || GameListener7.ZuoNiu);
        Assert.False(GameListener7.Smile || GameListener7.Normal);

        // Small offsets and low expression values set only Normal among the checked flags.
        Play("face ox=0.1 oz=0.05 oy=-0.1 Smile=20 EyeClosure=8 MouthOpen=20");
        Assert.True(GameListener7.Normal);
        Assert.False(GameListener7.TaiTou || GameListener7.ZuoWai || GameListener7.YouNiu || GameListener7.Smile);
        Assert.False(GameListener7.LeftEyeClose || GameListener7.MouthOpen || GameListener7.Sad);

        // With no face at all, Normal stays true.
        Play("noface");
        Assert.True(GameListener7.Normal);
    }
}
