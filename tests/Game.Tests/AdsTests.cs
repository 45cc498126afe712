/*
 * Each test starts a GameSession, feeds it typed commands (wait, click, key, show), and checks the
 * printed log lines from the ad, sign-in, analytics and leaderboard plugins. Some tests also reach
 * into the game through Static and Call to change state directly or to send engine events. One
 * test reopens the save directory in a second session to show that a reward is kept.
 */
using Xunit;

namespace Game.Tests
{
    public class AdsTests
    {
        /// <summary>
        /// Leads from launch past Play_Button to the screen where the ads, diamonds and ranking
        /// buttons can be clicked; each test after the first runs this first.
        /// </summary>
        static readonly string[] Home = { "wait 10", "click Play_Button", "wait 3" };

        [Fact]
        public void TheStartStartsTheAdsSignsInAndStartsTheAnalytics()
        {
            using (GameSession game = new GameSession())
            {
                // One second of frames is enough for every start-up line checked below to be
                // printed.
                string start = game.Run("wait 1");
                Assert.Contains("[Heyzap] start publisher 0a1b2c3d4e5f60718293a4b5c6d7e8f9", start);
                Assert.Contains("[Heyzap] incentivized display listener set", start);
                Assert.Contains("[GooglePlayGames] activated", start);
                Assert.Contains("[GooglePlayGames] signed in as Local Player", start);
                Assert.Contains("[Umeng] start app key 5d0f1e2a3b4c5d6e7f809a1b channel GooglePlay", start);

                // What the phone's OS tells the player, UmengManager reports.
                game.Call("UnityEngine.Engine", "Broadcast", "OnApplicationPause", true);
                game.Call("UnityEngine.Engine", "Broadcast", "OnApplicationPause", false);
                game.Call("UnityEngine.Player", "Quit");
                Assert.Contains("[Umeng] pause\n[Umeng] resume\n[Umeng] kill process", game.Output.Replace("\r", ""));
            }
        }

        [Fact]
        public void AWatchedRewardAdAddsOneDiamondThatStaysAndCancelAddsNone()
        {
            string saves;
            using (GameSession first = new GameSession())
            {
                // The save directory is kept so the second session loads the same saves and can
                // show the reward stayed.
                saves = first.SaveDir;
                Assert.Contains("coinText \"30\"", first.Run(Home) + first.Run("show Diamonds"));

                string cancelled = first.Run("click watchAdsBtn", "show AdsRewardView", "click cancel", "show UIRoot");
                Assert.Contains("confirm [button]", cancelled);
                // The earlier "show AdsRewardView" output names the view, so only the text after
                // the cancel command is checked; the view must be closed and diamonds stay at 30.
                Assert.DoesNotContain("AdsRewardView", cancelled.Substring(cancelled.IndexOf("> click cancel")));
                Assert.Contains("coinText \"30\"", first.Run("show Diamonds"));

                // Confirming shows the incentivized ad, closes the view and adds one diamond, so
                // 30 becomes 31.
                string watched = first.Run("click watchAdsBtn", "click confirm", "show UIRoot");
                Assert.Contains("[Heyzap] incentivized ad shown", watched);
                Assert.DoesNotContain("AdsRewardView", watched);
                Assert.Contains("coinText \"31\"", watched);
            }
            using (GameSession second = new GameSession(saves))
            {
                second.Run(Home);
                Assert.Contains("coinText \"31\"", second.Run("show Diamonds"));
            }
        }

        [Fact]
        public void OnlyANewGoldMaximumIsSubmittedAndRankingShowsThem()
        {
            using (GameSession game = new GameSession())
            {
                game.Run(Home);
                // Gold is set on the profile directly, and the next 0.1 s frame decides whether to
                // report it: 500 is a new maximum, 400 and 450 are below it, and 600 beats it.
                dynamic profile = game.Static("GameData", "Instance").profileDictionary["0"];
                profile.Gold = 500;
                Assert.Contains("[GooglePlayGames] report score 500 to CgkIdogfight_gold_board", game.Run("wait 0.1"));
                profile.Gold = 400;
                Assert.DoesNotContain("report score", game.Run("wait 0.1"));
                profile.Gold = 450;
                Assert.DoesNotContain("report score", game.Run("wait 0.1"));
                profile.Gold = 600;
                Assert.Contains("[GooglePlayGames] report score 600", game.Run("wait 0.1"));

                string board = game.Run("click Ranking");
                // Only the two reported scores are on the board, with 600 ranked above 500.
                Assert.Contains("leaderboard CgkIdogfight_gold_board: 2 score(s)", board);
                Assert.Contains("1. Local Player 600", board);
                Assert.Contains("2. Local Player 500", board);
            }
        }

        [Fact]
        public void TheQuitDialogShowsAVideoThenAnInterstitialAndNothingWithAdsOff()
        {
            using (GameSession game = new GameSession())
            {
                game.Run(Home);
                // The first cancelled quit dialog shows a video; each later one shows an
                // interstitial.
                Assert.Contains("[Heyzap] video ad shown", game.Run("key Escape", "click CancleBtn"));
                Assert.Contains("[Heyzap] interstitial ad shown", game.Run("key Escape", "click CancleBtn"));
                Assert.Contains("[Heyzap] interstitial ad shown", game.Run("key Escape", "click CancleBtn"));

                // With ads turned off, the dialog still opens with its confirm button but makes no
                // Heyzap call.
                game.Static("ZendaRa.PluginManager", "Instance").SetDontShowAds();
                string dialog = game.Run("key Escape", "show QuitGameView");
                Assert.Contains("ConfirmBtn [button]", dialog);
                Assert.DoesNotContain("[Heyzap]", dialog);
            }
        }
    }
}
