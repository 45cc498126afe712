// Stand-in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms): routes to the active social platform.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        private static ISocialPlatform active;

        /// <summary>
        /// The platform that Social calls go to; a plain local one until another is set (PlayGamesPlatform.Activate).
        /// </summary>
        public static ISocialPlatform Active
        {
            get
            {
                if (active == null)
                {
                    active = new LocalSocialPlatform();
                }
                return active;
            }
            set
            {
                active = value;
            }
        }

        public static ILocalUser localUser
        {
            get { return Active.localUser; }
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Active.ReportScore(score, board, callback);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
    }

    /// <summary>
    /// The platform before any other is activated: its user signs in, and scores are only logged.
    /// </summary>
    internal sealed class LocalSocialPlatform : ISocialPlatform, ILocalUser
    {
        private bool signedIn;

        public ILocalUser localUser
        {
            get { return this; }
        }

        public string userName
        {
            get { return "Local"; }
        }

        public string id
        {
            get { return "0"; }
        }

        public bool authenticated
        {
            get { return signedIn; }
        }

        public void Authenticate(Action<bool> callback)
        {
            signedIn = true;
            Debug.Log("[Social] local user signed in");
            if (callback != null)
            {
                callback(true);
            }
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Debug.Log("[Social] score " + score + " for " + board + (signedIn ? "" : " refused: not signed in"));
            if (callback != null)
            {
                callback(signedIn);
            }
        }
    }
}
