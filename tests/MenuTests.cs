/*
 * Covers the in-game menus: pause with its continue, restart and home buttons, restarting with and
 * without lives, leaving to home, sharing and replaying a recording, and fitting the camera image.
 * PlayARecordedRun is the shared setup for the recording tests. It plays game 1 with the recorder
 * on and ends the run with a hit on the shooter, after which CurrentVideoPath names the saved
 * video.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>Runs game 1 until the first enemy hits the shooter, which stops the recorder.</summary>
    static void PlayARecordedRun()
    {
        // After sixty frames a tank is in the scene to touch, and the recorder must already be
        // running before the hit.
        Play("scene game1", "click", "frames 60");
        Assert.True(ScreenCorder._instance.isRecording);
        Play("touch Shooter Tank(Clone)");
    }

    [Fact]
    public void PauseFreezesTheGameUntilContinueRestartOrHome()
    {
        // The eye closure sets the bird moving before the pause, so an unchanged position shows
        // the game is frozen.
        Play("scene game3", "click", "frames 1", "face EyeClosure=20", "frames 1", "press PauseBtn");
        Vector3 paused = Find("Bird").transform.position;
        Play("frames 20");
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(Find("PauseCanvas"));
        Assert.Equal(paused, Find("Bird").transform.position);

        // Continue restores timeScale 1 and closes the pause canvas, and the bird moves again.
        Play("press ContinueBtn", "frames 5");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Find("PauseCanvas"));
        Assert.NotEqual(paused, Find("Bird").transform.position);

        // Restart and home from the pause menu must both put timeScale back to 1, or the next
        // scene would stay frozen.
        Play("press PauseBtn", "press ReStartGame", "frames 1");
        Assert.Equal(1, Time.timeScale);
        Play("press PauseBtn", "press HomeBtn", "frames 1");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RestartWithLivesKeepsTheGameManagerAndComesBackInContinue()
    {
        Play("scene game4", "click", "frames 30");
        // Two lives are stored so that restarting spends one and leaves 1.
        PlayerPrefs.SetInt("HeartNum", 2);
        var manager = Manager;
        var copter = Find("Copter");
        // The scoring touch makes the reset of the score to 0 visible after the restart.
        Play("touch Copter ScoreTriger");
        Assert.Equal(1, Manager.score);
        Play("press ReStartGame", "frames 1");
        // Restart keeps one and the same GameManager but builds a new Copter. It comes back in
        // Continue with the tap-to-start object shown and the game tip gone.
        Assert.Same(manager, Manager);
        Assert.Single(Host.FindAll<GameManager>());
        Assert.NotSame(copter, Find("Copter"));
        Assert.Equal(GameState.Continue, Manager.gameState);
        Assert.Equal(0, Manager.score);
        Assert.Equal(1, Lives);
        Assert.Null(GameObject.FindGameObjectWithTag("GameTip"));
        Assert.NotNull(GameObject.FindGameObjectWithTag("GameTapStart"));

        PlayerPrefs.SetInt("HeartNum", 0);
        // With no lives, restart only opens the no-life popup, and the state stays Continue.
        Play("press ReStartGame");
        Assert.NotNull(Find("NoLifePopup"));
        Assert.Equal(GameState.Continue, Manager.gameState);
    }

    [Fact]
    public void HomeLeavesTheGameAndDropsItsState()
    {
        // Home unloads the game: the GameManager instance and its object are gone, and exactly one
        // SigmobADs remains.
        Play("scene game6", "click", "frames 5", "press HomeBtn");
        Assert.Equal("home", SceneManager.GetActiveScene().name);
        Assert.True(Manager == null);
        Assert.Null(Find("GameManager"));
        Assert.Single(Host.FindAll<SigmobADs>());
    }

    [Fact]
    public void ShareSendsTheRecordingOrElseTextOnly()
    {
        string output = Play("scene game2", "frames 1", "press ShareBtn");
        // With no recording the share lists no files; carriage returns are removed so the check
        // holds with either line ending.
        Assert.Contains("| files: \n", output.Replace("\r", ""));

        PlayARecordedRun();
        output = Play("press ShareBtn");
        Assert.Contains("| files: " + UIControl.CurrentVideoPath, output);
    }

    [Fact]
    public void ReplayShowsTheRecordingThenSharesIt()
    {
        PlayARecordedRun();
        // Replay plays the video full screen and shares nothing yet; after waiting 5.2 seconds and
        // one frame, the share with the video follows.
        string output = Play("press RecPlayBtn");
        Assert.Contains("PlayFullScreenMovie " + UIControl.CurrentVideoPath, output);
        Assert.DoesNotContain("Share:", output);

        output = Play("wait 5.2", "frames 1");
        Assert.Contains("| files: " + UIControl.CurrentVideoPath, output);
    }

    [Fact]
    public void ARunIsRecordedUntilTheHeroDies()
    {
        PlayARecordedRun();
        // Once the shooter is hit the recorder stops, and the video file exists on disk.
        Assert.False(ScreenCorder._instance.isRecording);
        Assert.True(File.Exists(UIControl.CurrentVideoPath));
    }

    [Fact]
    public void CameraViewKeepsTheCameraAspectAndTurnsItUpright()
    {
        // The camera is set before the scene loads. A 480x640 image turned 90 gets x scale 1 and y
        // scale 640 / 480 = 1.333, and the quad sits at 270 around z.
        Play("camera allow 480x640 90", "scene game2", "frames 1");
        var quad = Find("CameraQuad").transform;
        Assert.Equal(1, quad.localScale.x, 3);
        Assert.Equal(1.333f, quad.localScale.y, 3);
        Assert.Equal(270, quad.eulerAngles.z, 3);
    }
}
