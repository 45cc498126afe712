using UnityEngine;

namespace ZendaRa
{
    /// <summary>
    /// Hands over to the phone's mail app, store page and share page through URLs.
    /// </summary>
    public static class Utility
    {
        public static void SendEmail(string email)
        {
            Application.OpenURL("mailto:" + email);
        }

        /// <summary>
        /// Opens the game's store page.
        /// </summary>
        public static void RateUs()
        {
            Application.OpenURL(StorePage());
        }

        /// <summary>
        /// Opens a share page carrying the game's store page.
        /// </summary>
        public static void Share()
        {
            Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=" + System.Uri.EscapeDataString(StorePage()));
        }

        private static string StorePage()
        {
            return "https://apps.apple.com/app/id" + ZendaRaData.Instance.pluginManagerConfig.iosAppId;
        }
    }
}
