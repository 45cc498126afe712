/*
 * Wraps the Heyzap SDK for ads. The constructor starts the SDK, prefetches ads, and installs a
 * listener that runs the stored reward callback once when a rewarded ad completes. Interstitial
 * requests pass a random draw against per-position rates read from Heyzap remote JSON, and then
 * show a video ad if one is available, otherwise an interstitial.
 */
using UnityEngine;
using System;

namespace ZendaRa
{
    //Config for remote change the Ads show rate
    [System.Serializable]
    public class RemoteData
    {
        /// <summary>
        /// With the default 100, every draw from 0 to 99 passes, so when no remote data exists
        /// every request tries to show an ad.
        /// </summary>
        public int startRate = 100;
        public int middleRate = 100;
        public int endRate = 100;
    }

    public class AdsManager
    {
        /// <summary>
        /// Only one pending callback is held, so a second ShowRewardAds call before completion
        /// replaces the first.
        /// </summary>
        private Action rewardVideoCallback;
        private static string ShowAdsKey = "DONT_SHOW_ADS";

        public AdsManager(string publisherId)
        {
            Heyzap.HeyzapAds.Start(publisherId, Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
            Heyzap.HZIncentivizedAd.Fetch();
            Heyzap.HZVideoAd.Fetch();
            Heyzap.HZIncentivizedAd.Fetch();
            //激励视频广告监控回调
            Heyzap.HZIncentivizedAd.AdDisplayListener listener = delegate (string adState, string adTag) { 
                // Only the completion state runs the callback. Any other state leaves it pending
                // until a later completion or until the next ShowRewardAds replaces it.
                if (adState.Equals("incentivized_result_complete"))
                {
                    if (rewardVideoCallback != null)
                    {
                        rewardVideoCallback();
                        // Clearing the callback after running it means one completion triggers it
                        // exactly once.
                        rewardVideoCallback = null;
                    }
                }
            };
            Heyzap.HZIncentivizedAd.SetDisplayListener(listener);            
        }

        public void RequestInterstitial(AdsPosition position)
        {
            RemoteData remoteData = GetRemoteConfigData();
            // The integer Range excludes the max, so rate is 0..99. The ad is skipped when rate
            // reaches the setting. For example, startRate 30 shows on 30 of 100 draws, and 0
            // never shows.
            int rate = UnityEngine.Random.Range(0, 100);
            switch (position)
            {
                case AdsPosition.GameStart:
                    if (rate >= remoteData.startRate) return;
                    break;
                case AdsPosition.GameMiddle:
                    if (rate >= remoteData.middleRate) return;
                    break;
                case AdsPosition.GameEnd:
                    if (rate >= remoteData.endRate) return;
                    break;
                // Positions not listed skip the rate check and always try to show.
                default:
                    break;
            }
            // Video takes precedence over interstitial. When neither is available, nothing is
            // shown and no error is reported.
            if (Heyzap.HZVideoAd.IsAvailable())
                Heyzap.HZVideoAd.Show();
            else 
            if (Heyzap.HZInterstitialAd.IsAvailable())
                Heyzap.HZInterstitialAd.Show();
        }

        public void ShowBanner(bool top)
        {
            Heyzap.HZBannerShowOptions options = new Heyzap.HZBannerShowOptions();
            options.Position = top ? "top" : "bottom";
            Heyzap.HZBannerAd.ShowWithOptions(options);
        }

        public void HideBanner()
        {
            Heyzap.HZBannerAd.Hide();
        }

        public void ShowRewardAds(Action completeCallback)
        {   
            rewardVideoCallback = completeCallback;
            Heyzap.HZIncentivizedAd.Show();
        }

        private RemoteData GetRemoteConfigData()
        {
            string jsonData = Heyzap.HeyzapAds.GetRemoteData();
            RemoteData rd = new RemoteData();
            // Null or empty remote data keeps the default rates of 100.
            if (!string.IsNullOrEmpty(jsonData))
            {
                rd = JsonUtility.FromJson<RemoteData>(jsonData);
            }
            return rd;
        }
    }
}
