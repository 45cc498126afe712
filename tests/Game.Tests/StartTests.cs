using System.IO;
using Xunit;

namespace Game.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartScreenLoadsTheDataAndPlayOpensTheHomeScene()
        {
            using (GameSession game = new GameSession())
            {
                string start = game.Run("wait 10", "show Canvas");
                Assert.Contains("Tiptext \"Tap Play to start\"", start);
                Assert.Contains("Slider slider=1", start);
                Assert.Contains("Play_Button [button]", start);

                Assert.Contains("[Scene] loaded HomeScene", game.Run("click Play_Button", "wait 3"));
            }
        }

        [Fact]
        public void ASecondStartKeepsWhatTheFirstSaved()
        {
            string saves;
            using (GameSession first = new GameSession())
            {
                saves = first.SaveDir;
                first.Run("wait 10");
                dynamic profile = first.Static("GameData", "Instance").profileDictionary["0"];
                profile.Gold = 777;
                profile.CurrentBattleEquipId = new[] { "101", "201", "301", "401" };
            }
            using (GameSession second = new GameSession(saves))
            {
                second.Run("wait 10");
                dynamic profile = second.Static("GameData", "Instance").profileDictionary["0"];
                Assert.Equal(777, (int)profile.Gold);
                Assert.Equal(new[] { "101", "201", "301", "401" }, (string[])profile.CurrentBattleEquipId);
            }
        }

        [Fact]
        public void AMissingTableShowsTheLoadFailureAndPlayDoesNothing()
        {
            string resources = Directory.CreateTempSubdirectory("game-res").FullName;
            foreach (string file in Directory.GetFiles(Path.Combine(System.AppContext.BaseDirectory, "Resources"), "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(resources, Path.GetRelativePath(Path.Combine(System.AppContext.BaseDirectory, "Resources"), file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            File.Delete(Path.Combine(resources, "Table", "StageData.txt"));
            using (GameSession game = new GameSession(null, resources))
            {
                Assert.Contains("Tiptext \"The game data failed to load\"", game.Run("wait 10", "show Canvas"));
                Assert.DoesNotContain("loaded HomeScene", game.Run("click Play_Button", "wait 3"));
            }
        }
    }
}
