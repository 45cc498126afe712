// Stand-in for the Heyzap ads SDK: a fetch makes an ad available, a show logs it and uses it up; interstitials the SDK
// fetches by itself (after Start and after each show); banners are flags.
using System;
using UnityEngine;

namespace Heyzap
{
    public class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;

        public static void Start(string publisher_id, int options)
        {
            Debug.Log("[Heyzap] start publisher " + publisher_id + " options " + options);
            HZInterstitialAd.Fetched();
        }

        /// <summary>
        /// There is no remote data: always "".
        /// </summary>
        public static string GetRemoteData()
        {
            Debug.Log("[Heyzap] remote data: none");
            return "";
        }

        public static void ShowMediationTestSuite()
        {
            // Only logs; the SDK opens its mediation test suite screen.
            Debug.Log("[Heyzap] mediation test suite shown");
        }
    }

    public class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string state, string tag);

        private static bool available;
        private static AdDisplayListener listener;

        public static void Fetch()
        {
            available = true;
            Debug.Log("[Heyzap] incentivized ad fetched");
        }

        public static void SetDisplayListener(AdDisplayListener listener)
        {
            HZIncentivizedAd.listener = listener;
            Debug.Log("[Heyzap] incentivized display listener " + (listener != null ? "set" : "cleared"));
        }

        /// <summary>
        /// Shows the fetched ad and reports "incentivized_result_complete" to the display listener;
        /// without a fetched ad it logs that and reports "failed".
        /// </summary>
        public static void Show()
        {
            if (!available)
            {
                Debug.Log("[Heyzap] incentivized ad not available");
                Report("failed");
                return;
            }
            available = false;
            Debug.Log("[Heyzap] incentivized ad shown");
            // On success only the complete state is reported; the SDK also sends states such as
            // show and hide around a real ad, which no listener receives here.
            Report("incentivized_result_complete");
        }

        private static void Report(string state)
        {
            if (listener != null)
            {
                listener(state, "");
            }
        }
    }

    public class HZVideoAd
    {
        private static bool available;

        public static void Fetch()
        {
            available = true;
            Debug.Log("[Heyzap] video ad fetched");
        }

        public static bool IsAvailable()
        {
            Debug.Log("[Heyzap] video ad available: " + available);
            return available;
        }

        public static void Show()
        {
            if (!available)
            {
                Debug.Log("[Heyzap] video ad not available");
                return;
            }
            available = false;
            Debug.Log("[Heyzap] video ad shown");
        }
    }

    public class HZInterstitialAd
    {
        private static bool available;

        internal static void Fetched()
        {
            available = true;
            Debug.Log("[Heyzap] interstitial ad fetched");
        }

        public static bool IsAvailable()
        {
            Debug.Log("[Heyzap] interstitial ad available: " + available);
            return available;
        }

        public static void Show()
        {
            if (!available)
            {
                Debug.Log("[Heyzap] interstitial ad not available");
                return;
            }
            Debug.Log("[Heyzap] interstitial ad shown");
            Fetched();
        }
    }

    public class HZBannerShowOptions
    {
        public string Position { get; set; }
    }

    public class HZBannerAd
    {
        private static bool showing;

        public static void ShowWithOptions(HZBannerShowOptions showOptions)
        {
            // Only a flag is set and a line logged; no banner appears, unlike the SDK.
            showing = true;
            string position = showOptions != null ? showOptions.Position : null;
            Debug.Log("[Heyzap] banner shown at " + (position ?? "bottom"));
        }

        public static void Hide()
        {
            showing = false;
            Debug.Log("[Heyzap] banner hidden");
        }
    }
}
