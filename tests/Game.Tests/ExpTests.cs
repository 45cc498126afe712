using System.Linq;
using Xunit;

namespace Game.Tests
{
    public class ExpTests
    {
        /// <summary>The icons of the new parts LevelUpView shows, by sprite name.</summary>
        static string[] PartIcons(GameSession game)
        {
            dynamic view = ((dynamic)game.Call("UnityEngine.GameObject", "Find", "LevelUpView")).transform;
            return Enumerable.Range(0, (int)view.childCount).Select(i => view.GetChild(i))
                .Where(t => t.name == "partGO(Clone)")
                .Select(t => (string)t.GetChild(0).GetChild(0).GetComponent(game.Type("UnityEngine.UI.Image")).sprite.name).ToArray();
        }

        [Fact]
        public void BuyingExpLevelsUpUnlocksThePartTakesTheDiamondsAndAllIsKept()
        {
            string saves;
            using (GameSession game = new GameSession())
            {
                saves = game.SaveDir;
                string prices = game.Run("wait 10", "click Play_Button", "wait 3", "click ExpCost", "show GetExpView");
                Assert.Contains("Button [button]\n      priceText \"10\"\n      expText \"x 100 EXP\"", prices.Replace("\r", ""));
                Assert.Contains("Button (1) [button]\n      priceText \"25\"\n      expText \"x 300 EXP\"", prices.Replace("\r", ""));
                Assert.Contains("Button (2) [button, not interactable]\n      priceText \"60\"\n      expText \"x 1000 EXP\"", prices.Replace("\r", ""));

                Assert.Contains("levelText \"level 1\"", game.Run("click Button (1)", "show LevelUpView"));
                Assert.Contains("levelText \"level 3\"", game.Run("wait 3", "show LevelUpView"));
                // Level 2's part 202 is new; level 3's part 302 was already unlocked.
                Assert.Equal(new[] { "icon_202" }, PartIcons(game));
                game.Run("click yes");
                Assert.Null(game.Call("UnityEngine.GameObject", "Find", "LevelUpView"));
                // The owned part 302 pays its price in gold instead.
                Assert.Equal(150 + 50, (int)game.Static("GameData", "Instance").profileDictionary["0"].Gold);
            }
            using (GameSession game = new GameSession(saves))
            {
                string prices = game.Run("wait 10", "click Play_Button", "wait 3", "click ExpCost", "show GetExpView");
                Assert.Contains("Button [button, not interactable]", prices);
                dynamic profile = game.Static("GameData", "Instance").profileDictionary["0"];
                Assert.Equal(300, (int)profile.Exp);
                Assert.Equal(5, (int)profile.Diamond);
                Assert.True((bool)game.Static("GameData", "Instance").partEquipDataDictionary["202"].UnLock);
            }
        }

        [Fact]
        public void ExpBoughtAtTheLastLevelIsStillAdded()
        {
            using (GameSession game = new GameSession())
            {
                game.Run("wait 10", "click Play_Button", "wait 3");
                dynamic profile = game.Static("GameData", "Instance").profileDictionary["0"];
                profile.Exp = 1000000;
                string bought = game.Run("click ExpCost", "click Button", "wait 3", "show LevelUpView");
                Assert.Contains("levelText \"level 7\"", bought);
                Assert.DoesNotContain("[Exception]", bought);
                Assert.Equal(1000100, (int)profile.Exp);
            }
        }

        [Fact]
        public void ExpThatCostsMoreDiamondsThanThereAreCannotBeBought()
        {
            using (GameSession game = new GameSession())
            {
                game.Run("wait 10", "click Play_Button", "wait 3", "click ExpCost");
                Assert.Contains("Button (2) is not interactable", game.Run("click Button (2)"));

                // The price is checked again at the click, after the diamonds dropped.
                dynamic profile = game.Static("GameData", "Instance").profileDictionary["0"];
                profile.Diamond = 5;
                Assert.DoesNotContain("victory", game.Run("click Button", "wait 1"));
                Assert.Equal(0, (int)profile.Exp);
                Assert.Equal(5, (int)profile.Diamond);
                Assert.Null(game.Call("UnityEngine.GameObject", "Find", "LevelUpView"));
            }
        }
    }
}
