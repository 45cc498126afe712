// Stand-in for Google Play Games (play-games-plugin-for-unity): a local user signs in, scores are kept in memory, the leaderboard UI prints them.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        private static PlayGamesPlatform instance;

        private readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
        private readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();
        private PlayGamesPlatform()
        {
        }

        /// <summary>
        /// Only stored here: the stub logs every call whether or not this is set, while the
        /// plugin's debug logging follows this flag.
        /// </summary>
        public static bool DebugLogEnabled { get; set; }

        public static PlayGamesPlatform Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PlayGamesPlatform();
                }
                return instance;
            }
        }

        /// <summary>
        /// Makes the platform with this configuration; a second call keeps the first platform.
        /// </summary>
        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            if (instance != null)
            {
                Debug.Log("[GooglePlayGames] already initialized");
                return;
            }
            instance = new PlayGamesPlatform();
            Debug.Log("[GooglePlayGames] initialized (saved games " + (configuration.SavedGamesEnabled ? "on" : "off") + ")");
        }

        /// <summary>
        /// Makes this platform Social.Active, so Social.localUser and Social.ReportScore come here.
        /// </summary>
        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            Debug.Log("[GooglePlayGames] activated");
            return Instance;
        }

        public ILocalUser localUser
        {
            get { return user; }
        }

        /// <summary>
        /// Keeps the score under the board id; refused (false) while the user is not signed in.
        /// </summary>
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            // Scores live only in this object's memory and are gone when the process ends, where
            // the plugin submits them to the Play Games service.
            string key = board ?? "";
            bool ok = user.authenticated;
            if (ok)
            {
                List<long> list;
                if (!scores.TryGetValue(key, out list))
                {
                    list = new List<long>();
                    scores[key] = list;
                }
                list.Add(score);
            }
            Debug.Log("[GooglePlayGames] report score " + score + " to " + key + (ok ? "" : ": refused, not signed in"));
            if (callback != null)
            {
                callback(ok);
            }
        }

        /// <summary>
        /// Prints the board's reported scores, highest first.
        /// </summary>
        public void ShowLeaderboardUI(string leaderboardId)
        {
            string key = leaderboardId ?? "";
            List<long> list;
            if (!scores.TryGetValue(key, out list))
            {
                list = new List<long>();
            }
            List<long> sorted = new List<long>(list);
            sorted.Sort((a, b) => b.CompareTo(a));
            Debug.Log("[GooglePlayGames] leaderboard " + key + ": " + sorted.Count + " score(s)");
            for (int i = 0; i < sorted.Count; i++)
            {
                // Every row carries the local user's name because the stub keeps no other players;
                // the plugin opens its own leaderboard screen instead of logging.
                Debug.Log("[GooglePlayGames] " + (i + 1) + ". " + user.userName + " " + sorted[i]);
            }
        }
    }

    /// <summary>
    /// The player on this device; Authenticate always succeeds.
    /// </summary>
    internal sealed class PlayGamesLocalUser : ILocalUser
    {
        private bool signedIn;

        public string id
        {
            get { return signedIn ? "local_player" : ""; }
        }

        public string userName
        {
            get { return signedIn ? "Local Player" : ""; }
        }

        public bool authenticated
        {
            get { return signedIn; }
        }

        public void Authenticate(Action<bool> callback)
        {
            // Sign-in here cannot fail or be cancelled and shows no account picker, unlike the
            // real sign-in flow.
            signedIn = true;
            Debug.Log("[GooglePlayGames] signed in as " + userName);
            if (callback != null)
            {
                callback(true);
            }
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public struct PlayGamesClientConfiguration
    {
        private readonly bool savedGames;

        private PlayGamesClientConfiguration(Builder builder)
        {
            savedGames = builder.savedGames;
        }

        internal bool SavedGamesEnabled
        {
            get { return savedGames; }
        }

        public class Builder
        {
            internal bool savedGames;

            public Builder EnableSavedGames()
            {
                savedGames = true;
                return this;
            }

            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration(this);
            }
        }
    }
}

namespace GooglePlayGames.OurUtils
{
    // SocialNetworkManager.cs imports this namespace and uses nothing from it.
    internal static class OurUtilsNamespace
    {
    }
}
