using UnityEngine;
using NatSuite.Recorders;

/// <summary>
/// Records the screen during a run; once a recording is written, its path is the one that the
/// share and replay buttons use.
/// </summary>
public class ScreenCorder : MonoBehaviour
{
    public static ScreenCorder _instance;
    public bool isRecording;
    private MP4Recorder recorder;

    void Awake()
    {
        _instance = this;
    }

    public void StartRecording()
    {
        recorder = new MP4Recorder();
        isRecording = true;
    }

    public async void StopRecording()
    {
        isRecording = false;
        UIControl.CurrentVideoPath = await recorder.FinishWriting();
    }
}
