using Xunit;

namespace Game.Tests
{
    public class PurchaseTests
    {
        static readonly string[] Home = { "wait 10", "click Play_Button", "wait 3" };

        [Fact]
        public void UnpaidPurchasesChangeNothing()
        {
            using (GameSession game = new GameSession())
            {
                game.Run(Home);
                string noAds = game.Run("click Setting", "click NoAdsBtn", "show NoAdsBtn", "key Escape");
                Assert.Contains("[Billing] purchase com.zendara.dogfight.noads: unpaid", noAds);
                Assert.Contains("NoAdsBtn [button]", noAds);
                Assert.Contains("[Heyzap] video ad shown", noAds);
                game.Run("click CancleBtn");

                string packs = game.Run("click buyGold", "show GetGoldView");
                Assert.Contains("GoldText \"x 10\"", packs);
                Assert.Contains("GoldText1 \"x 60\"", packs);
                Assert.Contains("GoldText2 \"x 150\"", packs);
                foreach (string price in new[] { "$0.99", "$4.99", "$9.99" })
                {
                    Assert.Contains("priceText \"" + price + "\"", packs);
                }
                string bought = game.Run("click Button (4)", "show Diamonds");
                Assert.Contains("[Billing] purchase com.zendara.dogfight.diamonds60: unpaid", bought);
                Assert.Contains("coinText \"30\"", bought);
                Assert.DoesNotContain("GetGoldView", game.Run("click Back", "show UIRoot"));
            }
        }

        [Fact]
        public void PaidNoAdsGreysTheButtonAndTurnsAdsOffForGood()
        {
            string saves;
            using (GameSession first = new GameSession())
            {
                saves = first.SaveDir;
                first.Run(Home);
                first.Run("click Setting");
                first.Call("Billing.AppStore", "SetNextPurchasePaid");
                string bought = first.Run("click NoAdsBtn", "show NoAdsBtn", "key Escape");
                Assert.Contains("NoAdsBtn [button, not interactable]", bought);
                Assert.DoesNotContain("[Heyzap]", bought);
            }
            using (GameSession second = new GameSession(saves))
            {
                second.Run(Home);
                Assert.Contains("NoAdsBtn [button, not interactable]", second.Run("click Setting", "show NoAdsBtn"));
                string dialog = second.Run("key Escape", "show QuitGameView");
                Assert.Contains("ConfirmBtn [button]", dialog);
                Assert.DoesNotContain("[Heyzap]", dialog);
            }
        }

        [Fact]
        public void APaidPackAddsItsDiamonds()
        {
            string saves;
            using (GameSession first = new GameSession())
            {
                saves = first.SaveDir;
                first.Run(Home);
                first.Run("click buyGold");
                first.Call("Billing.AppStore", "SetNextPurchasePaid");
                Assert.Contains("coinText \"90\"", first.Run("click Button (4)", "show Diamonds"));
            }
            using (GameSession second = new GameSession(saves))
            {
                second.Run(Home);
                Assert.Contains("coinText \"90\"", second.Run("show Diamonds"));
            }
        }
    }
}
