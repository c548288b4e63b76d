using System;

/// <summary>
/// Hands each ad to the network it names ("unity", "admob" or "chartboost") and raises
/// IncentiveAdReward once for each rewarded video watched to the end.
/// </summary>
public static class AdsNetwork
{
    public static event Action IncentiveAdReward;

    public static void ShowNonIncentiveAd(string network)
    {
        Ads.AdNetworks.ShowInterstitial(network);
    }

    public static void ShowIncentiveAd(string network)
    {
        Ads.AdNetworks.ShowRewardedVideo(network, result =>
        {
            if (result == Ads.VideoResult.Finished && IncentiveAdReward != null)
            {
                IncentiveAdReward();
            }
        });
    }
}
