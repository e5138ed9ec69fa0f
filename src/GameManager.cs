using UnityEngine;

public enum GameState
{
    Ready,
    Runing,
    Continue,
    Finish
}

/// <summary>
/// The state that the scripts of a game scene share. It is kept across scene loads, because a
/// restart sets Continue and then reloads the scene; a second one in the reloaded scene destroys
/// itself.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager _instance;

    public GameState gameState = GameState.Ready;
    public int score;
    public int heartNum;
    public int StarNum;
    public bool isRecOn;
    public bool EyeClose;
    public Vector3 TurnFlag;
    public float YMoveOffset;
    public float YPosRatio;
    public bool SwingTurnFlag;
    public bool isSmiling;
    public int EmojiState;

    void Awake()
    {
        if (_instance != null && _instance != this)
        {
            Destroy(gameObject);
            return;
        }
        _instance = this;
        DontDestroyOnLoad(gameObject);
        // The switch is saved by UIControl.RecBtn; only "FALSE" turns recording off.
        isRecOn = PlayerPrefs.GetString("RecOn") != "FALSE";
    }
}
