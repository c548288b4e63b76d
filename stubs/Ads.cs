// A plain stand-in for the ad networks (chartboost, unity, admob), a service that cannot run here:
// it prints each ad it is asked to show, and reports each rewarded video as watched to the end
// unless the host says otherwise.
using System;
using UnityEngine;

namespace Ads
{
    public enum VideoResult { Finished, Skipped, Failed }

    public static class AdNetworks
    {
        /// <summary>For the host: how the next rewarded videos end.</summary>
        public static VideoResult NextVideoResult = VideoResult.Finished;

        public static void ShowInterstitial(string network) => Host.Print("ad: " + network + " interstitial");

        public static void ShowRewardedVideo(string network, Action<VideoResult> finished)
        {
            Host.Print("ad: " + network + " rewarded video, " + NextVideoResult.ToString().ToLowerInvariant());
            finished(NextVideoResult);
        }
    }
}
