/*
 * A MonoBehaviour that publishes itself as Instance in Awake and sets up the plugins in Start.
 * Start reads PluginManagerConfig from ZendaRaData, restores the ads-off flag from PlayerPrefs,
 * creates the AdsManager, activates Google Play Games and signs in, starts Umeng analytics, and
 * can open the Heyzap test suite. The remaining methods forward to AdsManager, the Play Games
 * platform or XJIAPManager. The ad methods rely on Start having run, because adsManager is created
 * there.
 */
using UnityEngine;
using GooglePlayGames.BasicApi;
using GooglePlayGames;
using System;

namespace ZendaRa
{
    /// <summary>
    /// Unity serializes this class, so its values are edited in the Inspector as part of
    /// ZendaRaData.
    /// </summary>
    [System.Serializable]
    public class PluginManagerConfig
    {
        [Header("umeng")]
        public string umengAppKey;
        public string umengPlatform;

        [Header("leaderboard")]
        public string androidLeaderBoardKey;
        public string iosLeaderBoardKey;
        
        [Header("heyzap")]
        public string heyzapPublisherId;
        public bool showHeyzapTestsuit;

        [Header("开发者邮件")]
        public string developerEmail;

        [Header("ios app id")]
        public string iosAppId;
    }

    public class PluginManager : MonoBehaviour
    {
        private static PluginManager instance;
        public static PluginManager Instance
        {
            get { return instance; }
        }

        void Awake()
        {
            // Each Awake overwrites the static field, so the last instance to wake becomes
            // Instance.
            instance = this;
        }

        /// <summary>
        /// Only whether the key exists matters, not its value, so the 0 stored by SetDontShowAds
        /// still turns ads off.
        /// </summary>
        private static string ShowAdsKey = "DONT_SHOW_ADS";
        private bool adsDisable;
        public bool AdsDisable
        {
            get
            {
                return adsDisable;
            }
        }

        private AdsManager adsManager;

        void Start()
        {
            // ZendaRaData must already hold the plugin config when this Start runs.
            PluginManagerConfig pmc = ZendaRaData.Instance.pluginManagerConfig;
            //check ads shutdown
            if (PlayerPrefs.HasKey(ShowAdsKey))
            {
                adsDisable = true;
            }

            //advertise
            adsManager = new AdsManager(pmc.heyzapPublisherId);

            //init google play games
            PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
            .EnableSavedGames()
            .Build();
            // Initialize and activate the platform
            PlayGamesPlatform.InitializeInstance(config);
            PlayGamesPlatform.DebugLogEnabled = true;
            PlayGamesPlatform.Activate();
            // The sign-in result is only logged here and nothing else is done with it.
            Social.localUser.Authenticate((bool success) => {
                if (success)
                {
                    Debugx.Log("You've successfully logged in");
                }
                else
                {
                    Debugx.Log("Login failed for some reason");
                }
            });

            //UMeng
            Umeng.Analytics.StartWithAppKeyAndChannelId(pmc.umengAppKey, pmc.umengPlatform);

            //open test suit
            if (pmc.showHeyzapTestsuit)
            {
                Heyzap.HeyzapAds.ShowMediationTestSuite();
            }
        }

        public void RequestInterstitial(AdsPosition position)
        {
            // Only interstitials check adsDisable. Banner and rewarded ad calls are always
            // forwarded.
            if(!adsDisable)
                adsManager.RequestInterstitial(position);
        }

        public void ShowBanner(bool top)
        {
            adsManager.ShowBanner(top);
        }

        public void HideBanner()
        {
            adsManager.HideBanner();
        }

        public void ShowRewardAds(Action cb)
        {
            adsManager.ShowRewardAds(cb);
        }

        //内购成功后，停掉广告
        public void SetDontShowAds()
        {
            adsDisable = true;
            // Writing the key makes the ads-off state survive restarts, because Start checks it
            // with HasKey.
            PlayerPrefs.SetInt(ShowAdsKey, 0);
        }

        public void ShowLeaderBoard()
        {
            PluginManagerConfig pmc=ZendaRaData.Instance.pluginManagerConfig;
            // The Android leaderboard key is used for this call.
            PlayGamesPlatform.Instance.ShowLeaderboardUI(pmc.androidLeaderBoardKey);
        }

        public void SubmitScore(int score)
        {
            PluginManagerConfig pmc = ZendaRaData.Instance.pluginManagerConfig;
            string _leaderBoardName = string.Empty;
                // The Android key is assigned on every platform.
                _leaderBoardName = pmc.androidLeaderBoardKey;
            // When the player is not signed in, the score is dropped without a report or a log.
            if (Social.localUser.authenticated)
            {
                Social.ReportScore(score, _leaderBoardName, (bool success) =>
                {
                   
                    if (success)
                    {
                        Debugx.Log("Update Score Success");
                    }
                    else
                    {
                        Debugx.Log("Update Score Fail");
                    }
                });
            }
        }

        public void LogEvent(string category, string action, string lebel, long value)
        {
        }

        public void BuyProduct(string productId)
        {
            // Buying is forwarded to XJIAPManager.
            XJIAPManager.Instance.BuyProduct(productId);
        }
    }
}
