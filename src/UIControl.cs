/*
 * Handles the menu and in-game buttons: the sound and recording switches, the camera permission
 * prompt, level launches, pause, restart, sharing and the ad offer. Saved state lives in
 * PlayerPrefs, with "TRUE"/"FALSE" strings for the switches and an int heart count, and Start
 * reads it back to show the matching button of each on/off pair. Each level launch needs camera
 * permission and at least one heart, spends one heart, saves the level name and loads that scene.
 * In-game handlers work on the GameManager singleton, and the pause, continue, restart and home
 * buttons keep Time.timeScale in step across scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Threading.Tasks;

public class UIControl : MonoBehaviour
{
    /// <summary>
    /// 点击音效开关
    /// </summary>
    public static bool isSoundOn = true;

    /// <summary>
    /// 摄像头权限
    /// </summary>
    public static bool HasCamAuthor = false;

    public GameObject GameManagerObj;   //游戏公共控制对象

    public GameObject PauseCanvasObj;   //暂停界面对象

    public GameObject NoLifeObj;        //血量不足时弹出对象

    /// <summary>
    /// This one source plays its own assigned clip, started and stopped by the sound switch, and
    /// also carries every click one-shot.
    /// </summary>
    public AudioSource source;          //点击音源

    public AudioClip clickClip;         //点击音频

    /// <summary>
    /// Static, so it keeps its value across scene loads; this class only reads it, in ShareBtn,
    /// RecPlayBtn and WaitShare.
    /// </summary>
    public static string CurrentVideoPath;  //视频路径

    public GameObject soundOnBtn;       //音效开启按钮

    public GameObject soundOffBtn;      //音效关闭按钮

    public GameObject RecOnBtn;         //录屏功能开启按钮

    public GameObject RecOffBtn;        //录屏功能关闭按钮

    public GameObject cameraObj;        //摄像头请求权限弹出界面

    void Start()
    {
        // GetString returns an empty string for a missing key, so only a first launch, or one
        // after prefs are cleared, gets here; it grants 5 hearts and shows the prompt, but the
        // permission request itself only happens when GetCameraAuthor runs.
        if (PlayerPrefs.GetString("FirstPlayGame") != "TRUE")   //玩家首次进入游戏时摄像头权限弹窗，给玩家5次游戏机会
        {
            PlayerPrefs.SetInt("HeartNum", 5);
            PlayerPrefs.SetString("FirstPlayGame", "TRUE");
            cameraObj.SetActive(true);
        }
        // Only the exact saved string "FALSE" turns sound off; a missing key or any other value
        // leaves it on, so a new install starts with sound.
        if (PlayerPrefs.GetString("SoundOn") == "FALSE")        //当音频开关为关闭时，关闭音频
        {
            isSoundOn = false;
            source.Stop();
            if ((soundOnBtn != null || soundOffBtn != null))
            {
                soundOnBtn.SetActive(false);
                soundOffBtn.SetActive(true);

            }
        }
        else      //否则开启音频
        {
            isSoundOn = true;
            source.Play();
            if ((soundOnBtn != null || soundOffBtn != null))
            {
                soundOnBtn.SetActive(true);
                soundOffBtn.SetActive(false);

            }
        }

        // Start only syncs the two buttons here. GameManager reads the saved switch when it wakes.
        if (PlayerPrefs.GetString("RecOn") == "FALSE")          //当录像开关为关闭时，关闭录像功能
        {
            // As with sound, only a saved "FALSE" shows the off button; a missing key shows
            // recording as on.
            if ((RecOnBtn != null || RecOffBtn != null))
            {
                RecOnBtn.SetActive(false);
                RecOffBtn.SetActive(true);

            }
        }
        else
        {
            if ((RecOnBtn != null || RecOffBtn != null))
            {
                RecOnBtn.SetActive(true);
                RecOffBtn.SetActive(false);

            }
        }
    }

    #region 获取摄像头权限

    /// <summary>
    /// 向系统请求摄像头权限
    /// </summary>
    public void GetCameraAuthor()
    {
        // The request has to be awaited across frames, so it runs as a coroutine; this returns at
        // once, and a caller still sees the old HasCamAuthor value in the same call.
        StartCoroutine(OpenCamera());
    }

    /// <summary>
    /// 向系统请求摄像头权限
    /// </summary>
    /// <returns></returns>
    IEnumerator OpenCamera()
    {
        // The coroutine pauses here until the user has answered the system dialog.
        yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);   //向系统请求摄像头权限
        // The flag is stored whether the answer was yes or no, and the prompt is hidden only when
        // access was granted, so after a denial it stays on screen.
        HasCamAuthor = Application.HasUserAuthorization(UserAuthorization.WebCam);     //查询是否给予权限
        if (Application.HasUserAuthorization(UserAuthorization.WebCam))
        {
            cameraObj.SetActive(false);
        }
    }

    #endregion

    #region 启动游戏场景

    /// <summary>
    /// 启动游戏场景
    /// </summary>
    public void StartGame1()
    {
        // Every handler plays the click first, and only while the static sound flag is on; that
        // flag keeps its value across scenes.
        if (isSoundOn)
        {
            source.PlayOneShot(clickClip);
        }
        if (HasCamAuthor)           //当已经获取摄像头权限时允许打开游戏
        {
            // With the default of 0, a missing key counts as no hearts. For example, 5 saved
            // hearts become 4, the 4 is written back and the scene loads; with 0 the count is left
            // alone and the refill panel opens.
            int heartNum = PlayerPrefs.GetInt("HeartNum", 0);         //当血量大于0时可启动游戏
            if (heartNum > 0)
            {
                heartNum--;
                PlayerPrefs.SetInt("HeartNum", heartNum);
                // The level name is saved before the load, so the loaded scene can read which
                // level is running.
                PlayerPrefs.SetString("CurrentGame", "game1");
                //打开场景
                SceneManager.LoadScene("game1");

            }
            else    //否则弹出领取血量界面
            {
                NoLifeObj.SetActive(true);
            }
        }
        else
        {
            // This tap does not start the level: it asks for permission and shows the prompt, and
            // the player has to tap again once access is granted.
            GetCameraAuthor();      //否则弹出摄像头弹窗
            cameraObj.SetActive(true);
        }

    }

    /// <summary>
    /// 启动游戏场景
    /// </summary>
    public void StartGame2()
    {
        if (isSoundOn)
        {
            source.PlayOneShot(clickClip);
        }
        if (HasCamAuthor)           //当已经获取摄像头权限时允许打开游戏
        {
            int heartNum = PlayerPrefs.GetInt("HeartNum", 0);         //当血量大于0时可启动游戏
            if (heartNum > 0)
            {
                heartNum--;
                PlayerPrefs.SetInt("HeartNum", heartNum);
                // Same flow as StartGame1; only the saved level name and the scene differ.
                PlayerPrefs.SetString("CurrentGame", "game2");
                //打开场景
                SceneManager.LoadScene("game2");
            }
            else    //否则弹出领取血量界面
            {
                NoLifeObj.SetActive(true);
            }
        }
        else
        {
            GetCameraAuthor();      //否则弹出摄像头弹窗
            cameraObj.SetActive(true);
        }


    }

    /// <summary>
    /// 启动游戏场景
    /// </summary>
    public void StartGame3()
    {
        if (isSoundOn)
        {
            source.PlayOneShot(clickClip);
        }
        if (HasCamAuthor)           //当已经获取摄像头权限时允许打开游戏
        {
            int heartNum = PlayerPrefs.GetInt("HeartNum", 0);         //当血量大于0时可启动游戏
            if (heartNum > 0)
            {
                heartNum--;
                PlayerPrefs.SetInt("HeartNum", heartNum);
                // Same flow as StartGame1, for game3.
                PlayerPrefs.SetString("CurrentGame", "game3");
                //打开场景
                SceneManager.LoadScene("game3");
            }
            else    //否则弹出领取血量界面
            {
                NoLifeObj.SetActive(true);
            }
        }
        else
        {
            GetCameraAuthor();      //否则弹出摄像头弹窗
            cameraObj.SetActive(true);
        }


    }

    /// <summary>
    /// 启动游戏场景
    /// </summary>
    public void StartGame4()
    {
        if (isSoundOn)
        {
            source.PlayOneShot(clickClip);
        }
        if (HasCamAuthor)           //当已经获取摄像头权限时允许打开游戏
        {
            int heartNum = PlayerPrefs.GetInt("HeartNum", 0);         //当血量大于0时可启动游戏
            if (heartNum > 0)
            {
                heartNum--;
                PlayerPrefs.SetInt("HeartNum", heartNum);
                // Same flow as StartGame1, for game4.
                PlayerPrefs.SetString("CurrentGame", "game4");
                //打开场景
                SceneManager.LoadScene("game4");
            }
            else    //否则弹出领取血量界面
            {
                NoLifeObj.SetActive(true);
            }
        }
        else
        {
            GetCameraAuthor();      //否则弹出摄像头弹窗
            cameraObj.SetActive(true);
        }


    }

    /// <summary>
    /// 启动游戏场景
    /// </summary>
    public void StartGame5()
    {
        if (isSoundOn)
        {
            source.PlayOneShot(clickClip);
        }
        if (HasCamAuthor)           //当已经获取摄像头权限时允许打开游戏
        {
            int heartNum = PlayerPrefs.GetInt("HeartNum", 0);         //当血量大于0时可启动游戏
            if (heartNum > 0)
            {
                heartNum--;
                PlayerPrefs.SetInt("HeartNum", heartNum);
                // Same flow as StartGame1, for game5.
                PlayerPrefs.SetString("CurrentGame", "game5");
                //打开场景
                SceneManager.LoadScene("game5");
            }
            else    //否则弹出领取血量界面
            {
                NoLifeObj.SetActive(true);
            }
        }
        else
        {
            GetCameraAuthor();      //否则弹出摄像头弹窗
            cameraObj.SetActive(true);
        }


    }

    /// <summary>
    /// 启动游戏场景
    /// </summary>
    public void StartGame6()
    {
        if (isSoundOn)
        {
            source.PlayOneShot(clickClip);
        }
        if (HasCamAuthor)           //当已经获取摄像头权限时允许打开游戏
        {
            int heartNum = PlayerPrefs.GetInt("HeartNum", 0);         //当血量大于0时可启动游戏
            if (heartNum > 0)
            {
                heartNum--;
                PlayerPrefs.SetInt("HeartNum", heartNum);
                // Same flow as StartGame1, for game6.
                PlayerPrefs.SetString("CurrentGame", "game6");
                //打开场景
                SceneManager.LoadScene("game6");
            }
            else    //否则弹出领取血量界面
            {
                NoLifeObj.SetActive(true);
            }
        }
        else
        {
            GetCameraAuthor();      //否则弹出摄像头弹窗
            cameraObj.SetActive(true);
        }


    }

    /// <summary>
    /// 启动游戏场景
    /// </summary>
    public void StartGame7()
    {
        if (isSoundOn)
        {
            source.PlayOneShot(clickClip);
        }
        if (HasCamAuthor)           //当已经获取摄像头权限时允许打开游戏
        {
            int heartNum = PlayerPrefs.GetInt("HeartNum", 0);         //当血量大于0时可启动游戏
            if (heartNum > 0)
            {
                heartNum--;
                PlayerPrefs.SetInt("HeartNum", heartNum);
                // Same flow as StartGame1, for game7.
                PlayerPrefs.SetString("CurrentGame", "game7");
                //打开场景
                SceneManager.LoadScene("game7");
            }
            else    //否则弹出领取血量界面
            {
                NoLifeObj.SetActive(true);
            }
        }
        else
        {
            GetCameraAuthor();      //否则弹出摄像头弹窗
            cameraObj.SetActive(true);
        }

    }

    #endregion

    #region 游戏场景菜单

    /// <summary>
    /// 重新开始游戏
    /// </summary>
    public void ReStartGame()
    {
        if (isSoundOn)
        {
            source.PlayOneShot(clickClip);
        }
        //获取当前血量
        GameManager._instance.heartNum = PlayerPrefs.GetInt("HeartNum", 0);
        // The count is re-read from prefs rather than taken from the singleton. With 1 heart, the
        // restart goes ahead and saves 0, and the next restart opens the refill panel.
        if (GameManager._instance.heartNum > 0)
        {
            //获取当前血量
            GameManager._instance.heartNum--;
            //将减少的血量重新保存
            PlayerPrefs.SetInt("HeartNum", GameManager._instance.heartNum);
            //开始游戏
            GameManager._instance.gameState = GameState.Continue;
            GameManager._instance.score = 0;
            GameManager._instance.StarNum = 0;
            // Loading a scene does not reset timeScale, so a restart from the pause menu, where it
            // is 0, must set 1 here or the reloaded scene would start frozen.
            Time.timeScale = 1;
            // The active scene is reloaded by name, so the same level starts again.
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
        else    //否则弹出领取血量界面
        {
            // No reload happens on this path; the panel opens over the current scene and the score
            // is still cleared.
            NoLifeObj.SetActive(true);
            GameManager._instance.score = 0;
        }

    }

    /// <summary>
    /// 分享按钮
    /// </summary>
    public void ShareBtn()
    {
        if (isSoundOn)
        {
            source.PlayOneShot(clickClip);
        }
        try
        {
            // Shares the recorded video along with the text; if anything in this chain throws, the
            // catch below offers the text alone.
            new NativeShare().AddFile(CurrentVideoPath)
                .SetSubject("#拯救面瘫君#").SetText("#拯救面瘫君#，哈哈，这游戏真的能治面瘫,快来试试吧！https://www.3839.com/a/127250.htm")
                .SetCallback((result, shareTarget) => Debug.Log("Share result: " + result + ", selected app: " + shareTarget)).Share();
        }
        catch
        {
            // Text-only fallback with no attachment.
            new NativeShare().SetSubject("#拯救面瘫君#").SetText("#拯救面瘫君#，哈哈，这游戏真的能治面瘫，,快来试试吧！https://www.3839.com/a/127250.htm")
                .SetCallback((result, shareTarget) => Debug.Log("Share result: " + result + ", selected app: " + shareTarget)).Share();
        }

    }

    /// <summary>
    /// 跳转游戏评论界面
    /// </summary>
    public void RateBtn()
    {
        if (isSoundOn)
        {
            source.PlayOneShot(clickClip);
        }
        // Hands the rating page to the system, which opens it in the browser or a matching app.
        Application.OpenURL("https://www.3839.com/a/127250.htm");
    }

    /// <summary>
    /// 返回主界面
    /// </summary>
    public void HomeBtn()
    {
        if (isSoundOn)
        {
            source.PlayOneShot(clickClip);
        }
        // Destroy takes effect at the end of the frame, so this state write still lands on a live
        // object; the object to destroy is looked up by the name "GameManager".
        GameManager._instance.gameState = GameState.Ready;
        Destroy(GameObject.Find("GameManager"));
        // Restored because Home can be pressed from the pause menu while time is frozen.
        Time.timeScale = 1;
        SceneManager.LoadScene("home");
    }

    /// <summary>
    /// 暂停游戏
    /// </summary>
    public void PauseBtn()
    {
        if (isSoundOn)
        {
            source.PlayOneShot(clickClip);
        }
        // The panel is shown before the freeze.
        PauseCanvasObj.SetActive(true);
        // A timeScale of 0 freezes everything driven by scaled time. ContinueBtn, and ReStartGame
        // or HomeBtn as they load a scene, set it back to 1.
        Time.timeScale = 0;
    }

    /// <summary>
    /// 继续游戏
    /// </summary>
    public void ContinueBtn()
    {
        if (isSoundOn)
        {
            source.PlayOneShot(clickClip);
        }
        // Hides the panel and sets timeScale back to 1, which undoes PauseBtn exactly.
        PauseCanvasObj.SetActive(false);
        Time.timeScale = 1;
    }

    /// <summary>
    /// 点击音频开关
    /// </summary>
    public void soundBtn()
    {
        if (isSoundOn)
        {
            source.PlayOneShot(clickClip);
        }
        // Which button is visible decides the current state, not isSoundOn, so the two buttons
        // must stay one active and one inactive.
        if (soundOnBtn.activeSelf)
        {
            soundOnBtn.SetActive(false);
            soundOffBtn.SetActive(true);
            isSoundOn = false;
            source.Stop();
            // Start reads this saved string on the next scene or launch.
            PlayerPrefs.SetString("SoundOn", "FALSE");
        }
        else
        {
            soundOnBtn.SetActive(true);
            soundOffBtn.SetActive(false);
            isSoundOn = true;
            source.Play();
            PlayerPrefs.SetString("SoundOn", "TRUE");
        }
    }

    /// <summary>
    /// 点击录屏功能开关
    /// </summary>
    public void RecBtn()
    {
        if (isSoundOn)
        {
            source.PlayOneShot(clickClip);
        }
        if (RecOnBtn.activeSelf)
        {
            RecOnBtn.SetActive(false);
            RecOffBtn.SetActive(true);
            // Unity's bool test on an object is false when there is no instance or when it has
            // been destroyed, so on a screen without a GameManager only the buttons and prefs
            // change.
            if (GameManager._instance)
            {
                GameManager._instance.isRecOn = false;
            }
            // Saved so a GameManager created later starts with this choice.
            PlayerPrefs.SetString("RecOn", "FALSE");
        }
        else
        {
            RecOnBtn.SetActive(true);
            RecOffBtn.SetActive(false);
            if (GameManager._instance)
            {
                GameManager._instance.isRecOn = true;
            }
            PlayerPrefs.SetString("RecOn", "TRUE");
        }
    }

    /// <summary>
    /// 获取视频预览
    /// </summary>
    public void RecPlayBtn()
    {
        if (isSoundOn)
        {
            source.PlayOneShot(clickClip);
        }
        try
        {
            Handheld.PlayFullScreenMovie((Application.platform == RuntimePlatform.IPhonePlayer ? "file://" : "") + CurrentVideoPath);
            // WaitShare is not awaited, and because it is async void this try block covers only
            // the part before its first await; any exception here is swallowed without telling the
            // player.
            WaitShare();
        }
        catch
        {

        }
    }

    public async void WaitShare()   //播放视频后自动弹出分享界面，留给玩家充足的时间来关闭预览窗口
    {
        // The 5000 ms delay runs without blocking the frame, and the share sheet opens once it
        // ends.
        await Task.Delay(5000);             //设置5秒等待时间
        new NativeShare().AddFile(CurrentVideoPath)
            .SetSubject("#拯救面瘫君#").SetText("哈哈，《拯救面瘫君》这游戏真的能预防面瘫！")
            .SetCallback((result, shareTarget) => Debug.Log("Share result: " + result + ", selected app: " + shareTarget)).Share();
    }

    /// <summary>
    /// 权限获取 用户选择稍后允许时 关闭权限弹窗
    /// </summary>
    public void GetCameraOth()
    {
        if (isSoundOn)
        {
            source.PlayOneShot(clickClip);
        }
        // Only closes the prompt; HasCamAuthor stays as it was, so the next level launch asks for
        // permission again.
        cameraObj.SetActive(false);
    }
    #endregion

    /// <summary>
    /// 点击恢复血量获取广告
    /// </summary>
    public void GetAdsBtn()
    {
        if (isSoundOn)
        {
            source.PlayOneShot(clickClip);
        }
        // The panel is closed before the ad plays; no hearts are added in this method.
        NoLifeObj.SetActive(false);
        //显示广告
        SigmobADs._Adsinstance.playAds();
    }
}
