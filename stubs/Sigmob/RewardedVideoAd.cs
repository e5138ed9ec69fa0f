// Stand-in for the Sigmob ad network's rewarded video: shows no ad, logs one line and reports the
// video watched to the end.
using System;
using UnityEngine;

namespace Sigmob
{
    public static class RewardedVideoAd
    {
        /// <summary>onClosed gets true when the video was watched to the end.</summary>
        public static void Show(Action<bool> onClosed)
        {
            Debug.Log("Sigmob: rewarded video (no ad here)");
            onClosed(true);
        }
    }
}
