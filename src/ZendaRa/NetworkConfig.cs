namespace ZendaRa
{
    /// <summary>
    /// The signed-in user, written by SocialNetworkManager after a login.
    /// </summary>
    [System.Serializable]
    public class NetworkConfig
    {
        public SocialNetworkType socialNetworkType;
        public string userId;
        public string userName;
    }
}
