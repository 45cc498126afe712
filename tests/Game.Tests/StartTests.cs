/*
 * Checks the start screen and the data it loads from the Resources tables: the Play button,
 * keeping saved profile values across two sessions, and a missing table, an empty last column,
 * comma-decimal parsing and late loading. CopyResources gives a test its own copy of Resources to
 * change, and the session is created on that folder. Each test reads the start screen's Canvas or
 * the GameData tables after waiting ten seconds.
 */
using System.Globalization;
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
                // After loading, the tip text asks for Play and the progress slider is full.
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
                // The changed values are only set on the profile. The second session's assertions
                // show they were written by the time the first session was disposed.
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

        /// <summary>A copy of the game's Resources folder that a test may change.</summary>
        static string CopyResources()
        {
            // Copies every file in the built Resources folder into a new temp folder and keeps
            // each relative path. The target folders are created first because File.Copy does not
            // create them.
            string resources = Directory.CreateTempSubdirectory("game-res").FullName;
            foreach (string file in Directory.GetFiles(Path.Combine(System.AppContext.BaseDirectory, "Resources"), "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(resources, Path.GetRelativePath(Path.Combine(System.AppContext.BaseDirectory, "Resources"), file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            return resources;
        }

        [Fact]
        public void AMissingTableShowsTheLoadFailureAndPlayDoesNothing()
        {
            string resources = CopyResources();
            File.Delete(Path.Combine(resources, "Table", "StageData.txt"));
            using (GameSession game = new GameSession(null, resources))
            {
                Assert.Contains("Tiptext \"The game data failed to load\"", game.Run("wait 10", "show Canvas"));
                Assert.DoesNotContain("loaded HomeScene", game.Run("click Play_Button", "wait 3"));
            }
        }

        [Fact]
        public void AMonsterRowWithAnEmptyLastColumnLoadsWithNoSkills()
        {
            string resources = CopyResources();
            string table = Path.Combine(resources, "Table", "MonsterData.txt");
            // Replaces a tab, "1011,1003" and a newline with a tab and a newline, so that row ends
            // with an empty last column.
            File.WriteAllText(table, File.ReadAllText(table).Replace("\t1011,1003\n", "\t\n"));
            using (GameSession game = new GameSession(null, resources))
            {
                Assert.Contains("Tiptext \"Tap Play to start\"", game.Run("wait 10", "show Canvas"));
                // The row loads with an empty skills array, and the start screen still shows the
                // normal tip.
                Assert.Empty((string[])game.Static("GameData", "Instance").monsterDataDictionary["1"].skills);
            }
        }

        [Fact]
        public void OnACommaDecimalLocaleTheTablesReadTheirDecimals()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // de-DE writes decimals with a comma. The tables have to parse 0.8 the same way under
            // this culture.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                using (GameSession game = new GameSession())
                {
                    game.Run("wait 10");
                    Assert.Equal(0.8f, (float)game.Static("GameData", "Instance").monsterDataDictionary["1"].preferRate1);
                }
            }
            finally
            {
                // The original culture is restored even if the test fails, so later tests on this
                // thread parse as before.
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void DataThatLoadsLateStillEnablesPlay()
        {
            using (GameSession game = new GameSession())
            {
                object framework = game.Static("ZendaRa.ZendaRaFramework", "Instance");
                // Sets the framework's private createdFrame field to 600 through reflection, which
                // delays loading enough that Play is still disabled after 19 seconds and enabled 8
                // seconds later.
                framework.GetType().GetField("createdFrame", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(framework, 600);
                Assert.Contains("Play_Button [button, not interactable]", game.Run("wait 19", "show Play_Button"));
                Assert.Contains("Play_Button [button]", game.Run("wait 8", "show Play_Button"));
                Assert.Contains("[Scene] loaded HomeScene", game.Run("click Play_Button", "wait 3"));
            }
        }
    }
}
