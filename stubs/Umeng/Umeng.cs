// Stand-in for the Umeng analytics SDK: every call is logged, nothing is sent.
using System;
using UnityEngine;

namespace Umeng
{
    public class Analytics
    {
        /// <summary>
        /// Every call here only logs; the SDK collects and uploads the analytics.
        /// </summary>
        public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
        {
            Debug.Log("[Umeng] start app key " + appKey + " channel " + channelId);
        }

        public static void SetLogEnabled(bool value)
        {
            Debug.Log("[Umeng] log enabled " + value);
        }

        public static void onPause()
        {
            Debug.Log("[Umeng] pause");
        }

        public static void onResume()
        {
            Debug.Log("[Umeng] resume");
        }

        public static void onKillProcess()
        {
            Debug.Log("[Umeng] kill process");
        }
    }

    public class GA : Analytics
    {
        public static void StartLevel(string level)
        {
            Debug.Log("[Umeng] start level " + level);
        }

        public static void FinishLevel(string level)
        {
            Debug.Log("[Umeng] finish level " + level);
        }
    }
}
