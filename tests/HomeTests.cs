/*
 * Drives the home scene through the command host. It checks the lives stored under HeartNum, the
 * camera permission flow, level starts, the sound and recording switches saved as TRUE or FALSE
 * strings in PlayerPrefs, and the rate and ad buttons. A second "scene home" within one test keeps
 * the stored values and so acts as a relaunch.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class HomeTests : GameTest
{
    [Fact]
    public void FirstLaunchGrantsFiveLivesAndOpensTheCameraPopupOnlyOnce()
    {
        Play("scene home", "frames 1");
        // On the first launch lives start at 5 and the camera popup opens.
        Assert.Equal(5, Lives);
        Assert.NotNull(Find("CameraPopup"));

        // A stored count of 2 comes through the reload unchanged, and the popup stays closed on
        // this second launch.
        PlayerPrefs.SetInt("HeartNum", 2);
        Play("scene home", "frames 1");
        Assert.Equal(2, Lives);
        Assert.Null(Find("CameraPopup"));
    }

    [Fact]
    public void CameraPermissionIsStoredAndThePopupCanBeClosed()
    {
        // After the deny answer, two frames run before the check; permission stays off and the
        // popup stays open.
        Play("scene home", "frames 1", "press GetCameraAuthor", "camera deny", "frames 2");
        Assert.False(UIControl.HasCamAuthor);
        Assert.NotNull(Find("CameraPopup"));

        // The allow answer comes before the button is pressed again, and only then does the popup
        // close.
        Play("camera allow", "press GetCameraAuthor", "frames 2");
        Assert.True(UIControl.HasCamAuthor);
        Assert.Null(Find("CameraPopup"));
    }

    [Fact]
    public void StartingALevelSpendsALifeAndLoadsIt()
    {
        // With permission granted, starting game 5 loads it at once, stores it under CurrentGame
        // and drops lives from 5 to 4.
        Play("scene home", "camera allow", "frames 2", "press StartGame5");
        Assert.Equal("game5", SceneManager.GetActiveScene().name);
        Assert.Equal("game5", PlayerPrefs.GetString("CurrentGame"));
        Assert.Equal(4, Lives);
        Assert.NotNull(Find("Roller"));
    }

    [Fact]
    public void NoLivesLeftOpensTheNoLifePopupAndLoadsNothing()
    {
        Play("scene home", "camera allow", "frames 2");
        // Lives are set to zero only after permission is granted, so the press gets past the
        // camera check.
        PlayerPrefs.SetInt("HeartNum", 0);
        Play("press StartGame2");
        Assert.Equal("home", SceneManager.GetActiveScene().name);
        Assert.NotNull(Find("NoLifePopup"));
        Assert.Equal(0, Lives);
    }

    [Fact]
    public void WithoutCameraPermissionNoLifeIsSpentAndPermissionIsAskedAgain()
    {
        // GetCameraOth closes the popup without granting access.
        Play("scene home", "frames 1", "camera deny", "frames 2", "press GetCameraOth");
        Assert.Null(Find("CameraPopup"));

        // Starting without permission reopens the camera popup, stays on home and keeps all 5
        // lives.
        Play("press StartGame1");
        Assert.Equal("home", SceneManager.GetActiveScene().name);
        Assert.Equal(5, Lives);
        Assert.NotNull(Find("CameraPopup"));

        // Granting permission and pressing start in the same batch still spends nothing; only the
        // next press loads game 1 and drops lives to 4.
        Play("camera allow", "press StartGame1", "frames 2");
        Assert.Equal(5, Lives);
        Assert.True(UIControl.HasCamAuthor);

        Play("press StartGame1");
        Assert.Equal("game1", SceneManager.GetActiveScene().name);
        Assert.Equal(4, Lives);
    }

    [Fact]
    public void SoundSwitchIsSavedAndSilencesTheClicks()
    {
        // Pressing the sound button prints the stop message, saves FALSE and swaps SoundOnBtn for
        // SoundOffBtn.
        string output = Play("scene home", "frames 1", "press soundBtn");
        Assert.Contains("sound: Stop music", output);
        Assert.Equal("FALSE", PlayerPrefs.GetString("SoundOn"));
        Assert.NotNull(Find("SoundOffBtn"));
        Assert.Null(Find("SoundOnBtn"));

        // After the reload the saved switch is read back, so the off button shows and a button
        // press plays no click.
        output = Play("scene home", "frames 1", "press RateBtn");
        Assert.False(UIControl.isSoundOn);
        Assert.NotNull(Find("SoundOffBtn"));
        Assert.DoesNotContain("PlayOneShot click", output);

        Play("press soundBtn");
        Assert.True(UIControl.isSoundOn);
        Assert.Equal("TRUE", PlayerPrefs.GetString("SoundOn"));
    }

    [Fact]
    public void RecordingSwitchIsSavedAndAGameRunsWithoutRecording()
    {
        // Turning recording off saves FALSE; a game started afterwards runs with isRecOn false and
        // the recorder idle.
        Play("scene home", "frames 1", "press RecBtn");
        Assert.Equal("FALSE", PlayerPrefs.GetString("RecOn"));
        Assert.NotNull(Find("RecOffBtn"));

        Play("camera allow", "frames 2", "press StartGame3", "frames 1", "click", "frames 5");
        Assert.Equal(GameState.Runing, Manager.gameState);
        Assert.False(Manager.isRecOn);
        Assert.False(ScreenCorder._instance.isRecording);
    }

    [Fact]
    public void RateOpensTheReviewPage()
    {
        Assert.Contains("OpenURL https://", Play("scene home", "frames 1", "press RateBtn"));
    }

    [Fact]
    public void AWatchedAdRestoresTheLives()
    {
        Play("scene home", "camera allow", "frames 2");
        PlayerPrefs.SetInt("HeartNum", 0);
        // With zero lives, starting opens the no-life popup. The ad button closes it and restores
        // 5 lives, after which game 4 starts.
        Play("press StartGame4", "press GetAdsBtn");
        Assert.Null(Find("NoLifePopup"));
        Assert.Equal(5, Lives);

        Play("press StartGame4");
        Assert.Equal("game4", SceneManager.GetActiveScene().name);
    }
}
