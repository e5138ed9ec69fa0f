using UnityEngine;
using Sigmob;

/// <summary>
/// The rewarded video that gives the lives back. One instance is kept across scenes.
/// </summary>
public class SigmobADs : MonoBehaviour
{
    public static SigmobADs _Adsinstance;

    void Awake()
    {
        if (_Adsinstance != null && _Adsinstance != this)
        {
            Destroy(gameObject);
            return;
        }
        _Adsinstance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void playAds()
    {
        RewardedVideoAd.Show((watched) =>
        {
            // Only a video watched to the end restores the 5 lives of a first launch.
            if (watched)
            {
                PlayerPrefs.SetInt("HeartNum", 5);
            }
        });
    }
}
