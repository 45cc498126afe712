using Xunit;

namespace Game.Tests
{
    public class HomeTests
    {
        [Fact]
        public void TheHomeScreenShowsTheDogItsNameGoldAndButtons()
        {
            using (GameSession game = new GameSession())
            {
                string home = game.Run("wait 10", "click Play_Button", "wait 3", "show HomeSceneView");
                Assert.Contains("[Audio] play homebg", home);
                Assert.Contains("BattleEquipName \"Brave Pup\"", home);
                Assert.Contains("coinText \"150\"", home);
                foreach (string button in new[] { "Setting", "Ranking", "ExpCost", "Variation", "Fight" })
                {
                    Assert.Contains(button + " [button]", home);
                }
                Assert.Contains("1_1", home);
            }
        }
    }
}
