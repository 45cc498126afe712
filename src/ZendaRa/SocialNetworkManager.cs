/*
 * Signs in through Google Play Games. The method builds and activates the platform with saved
 * games enabled, authenticates the local user, and in the callback copies the network type, user
 * id and user name into ZendaRaData's networkConfig before calling loginCallback.
 */
using System;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.OurUtils;

namespace ZendaRa
{
    /// <summary>
    /// FaceBook login 已废弃，暂时用google play登陆
    /// </summary>
    public class SocialNetworkManager
    {
        public void GooglePlayLogin(SocialNetworkType socialNetworkType, Action<bool> loginCallback)
        {
            //init google play games
            PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
            .EnableSavedGames()
            .Build();
            // Initialize and activate the platform
            PlayGamesPlatform.InitializeInstance(config);
            PlayGamesPlatform.DebugLogEnabled = true;
            PlayGamesPlatform.Activate();
            Social.localUser.Authenticate((bool success) =>
            {                
                // These fields are written whether sign-in succeeded or failed, using whatever the
                // local user reports.
                var networkConfig = ZendaRaData.Instance.networkConfig;
                networkConfig.socialNetworkType = socialNetworkType;
                networkConfig.userId = Social.localUser.id;
                networkConfig.userName = Social.localUser.userName;
                // The callback runs after networkConfig is filled, so the caller can read the id
                // and name straight away.
                loginCallback(success);
                if (success)
                {
                    Debugx.Log("You've successfully logged in");
                }
                else
                {
                    Debugx.Log("Login failed for some reason");
                }
            });
        }
    }

}
