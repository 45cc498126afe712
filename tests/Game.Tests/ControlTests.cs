using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
    /// <summary>The fight view's controls; a round takes about 10.8 s of game time, the first pick is due at about 3.9 s.</summary>
    public class ControlTests
    {
        static string State(GameSession game)
        {
            return game.Static("DataInterface", "Instance").CurrentBattleState.ToString();
        }

        [Fact]
        public void WithNoPickTheDogUsesTheSkipAndTheNextTurnWaitsForAFreshPick()
        {
            using (GameSession game = FightTests.Fight("Stage1"))
            {
                string first = game.Run("wait 12");
                Assert.Contains("[Animator] PlayerDog(Clone) plays attack", first);
                Assert.DoesNotContain("[Exception]", first);
                game.Run("wait 10");
                Assert.Equal("Player_ChooseAttack", State(game));
            }
        }

        [Fact]
        public void AUsedSkillGreysUntilItsCooldownIsOver()
        {
            using (GameSession game = FightTests.Fight("Stage1"))
            {
                Assert.Contains("1001 is not interactable", game.Run("wait 1.5", "click 1001"));
                game.Run("click 1011", "wait 10");
                Assert.DoesNotContain("not interactable", game.Run("click 1001"));
                Assert.Contains("1001 is not interactable", game.Run("wait 4", "click 1001"));
                Assert.DoesNotContain("not interactable", game.Run("wait 9", "click 1001"));
            }
        }

        [Fact]
        public void DoubleSpeedHalvesATurnAndPauseFreezesItUntilResumed()
        {
            using (GameSession game = FightTests.Fight("Stage1"))
            {
                string fast = game.Run("click DoubleSpeed", "click 1011", "wait 2", "show DoubleSpeed", "show ON", "show OFF");
                Assert.Contains("PlayerDog(Clone) plays attack", fast);
                Assert.Matches(new Regex("^ON$", RegexOptions.Multiline), fast);
                Assert.DoesNotMatch(new Regex("^OFF$", RegexOptions.Multiline), fast);

                string state = State(game);
                string paused = game.Run("click pauseBtn", "wait 20", "show pausePanel");
                Assert.DoesNotContain(" plays ", paused);
                Assert.Matches(new Regex("^pausePanel$", RegexOptions.Multiline), paused);
                Assert.Equal(state, State(game));

                Assert.Contains("EnemyDog(Clone) plays attack", game.Run("click adsBtn", "wait 10"));
                Assert.Equal(1f, (float)game.Static("UnityEngine.Time", "timeScale"));
            }
        }

        [Fact]
        public void RestartBeginsTheStageAfreshAndHomeLeavesWithNothingSaved()
        {
            using (GameSession game = FightTests.Fight("Stage1"))
            {
                game.Run("click 1011", "wait 4");
                string restarted = game.Run("click pauseBtn", "click restartBtn", "wait 1", "show UIRoot");
                Assert.Single(Regex.Matches(restarted, "^  FightViewTest$", RegexOptions.Multiline));
                Assert.Contains("enemyDogHp \"❤150\"", restarted);
                Assert.Contains("playerDogHp \"300❤️\"", restarted);
                game.Run("click 1011", "wait 4");
                Assert.Equal(90, (int)game.Static("DataInterface", "Instance").EnemyDog.Blood);
                // Only the two live dogs listen; the replaced ones let go.
                System.Delegate switchPlayer = ((dynamic)game.Static("Messenger", "eventTable"))["SWITCH_PLAYER"];
                Assert.Equal(2, switchPlayer.GetInvocationList().Length);

                Assert.Contains("[Scene] loaded HomeScene", game.Run("click homeBtn", "wait 1"));
                dynamic profile = game.Static("GameData", "Instance").profileDictionary["0"];
                Assert.Equal(150, (int)profile.Gold);
                Assert.Equal(0, (int)profile.Exp);
                Assert.Equal("-1", (string)profile.MainMissionProgress);
            }
        }
    }
}
