using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xunit;

namespace Game.Tests
{
    public class FightTests
    {
        /// <summary>Starts a new user's game and opens the stage in the given slot of stage choice.</summary>
        internal static GameSession Fight(string slot, string progress = null, int seed = 1)
        {
            GameSession game = new GameSession(null, null, seed);
            game.Run("wait 10");
            if (progress != null)
            {
                game.Static("GameData", "Instance").profileDictionary["0"].MainMissionProgress = progress;
            }
            game.Run("click Play_Button", "wait 3", "click Fight", "click " + slot, "wait 1");
            return game;
        }

        /// <summary>Keeps picking the skill, a second apart, until a dog dies.</summary>
        internal static string PlayUntilOver(GameSession game, string skill)
        {
            StringBuilder log = new StringBuilder();
            for (int second = 0; second < 150 && !log.ToString().Contains("plays die0"); second++)
            {
                log.Append(game.Run("click " + skill, "wait 1"));
            }
            return log.ToString();
        }

        static dynamic Profile(GameSession game)
        {
            return game.Static("GameData", "Instance").profileDictionary["0"];
        }

        [Fact]
        public void WinningTheFirstStageGrantsAndSavesItsRewardsAndOpensTheNextStage()
        {
            using (GameSession game = Fight("Stage1"))
            {
                string battle = PlayUntilOver(game, "1011");
                Assert.Contains("EnemyDog(Clone) plays die0", battle);
                Assert.DoesNotContain("PlayerDog(Clone) plays die0", battle);

                string win = game.Run("wait 3", "show winPanel", "show goldGain", "show ExpObject");
                Assert.Contains("winPanel", win);
                Assert.Contains("goldGain \"50\"", win);
                Assert.Contains("\"level 2\"", win);
                dynamic profile = Profile(game);
                Assert.Equal(200, (int)profile.Gold);
                Assert.Equal(120, (int)profile.Exp);
                Assert.Equal("1", (string)profile.MainMissionProgress);
                Assert.True((bool)game.Static("GameData", "Instance").partEquipDataDictionary["202"].UnLock);

                string home = game.Run("click returnBtn", "wait 3", "click Fight");
                Assert.Contains("[Heyzap] video ad shown", home);
                Assert.Contains("[Scene] loaded HomeScene", home);
                Assert.Contains("Stage2 [button]", game.Run("show Stage2"));
            }
        }

        [Fact]
        public void AWinAtTheLastLevelStillShowsAndPaysItsReward()
        {
            using (GameSession game = Fight("Stage1"))
            {
                Profile(game).Exp = 1000000;
                PlayUntilOver(game, "1011");
                string win = game.Run("wait 3", "show goldGain", "show ExpObject");
                Assert.Contains("goldGain \"50\"", win);
                Assert.Contains("\"level 7\"", win);
                Assert.Equal(200, (int)Profile(game).Gold);
                Assert.Equal(1000120, (int)Profile(game).Exp);
            }
        }

        [Fact]
        public void LosingToAStrongerDogGoesHomeAfterFourSecondsWithNothingSaved()
        {
            using (GameSession game = Fight("Stage2", "1"))
            {
                string battle = PlayUntilOver(game, "1011");
                Assert.Contains("PlayerDog(Clone) plays die0", battle);
                Assert.DoesNotContain("loaded HomeScene", game.Run("wait 2.5"));
                Assert.Contains("[Scene] loaded HomeScene", game.Run("wait 1.5"));
                dynamic profile = Profile(game);
                Assert.Equal(150, (int)profile.Gold);
                Assert.Equal(0, (int)profile.Exp);
                Assert.Equal("1", (string)profile.MainMissionProgress);
            }
        }

        [Fact]
        public void DamageIsAttackLessCappedDefenceTimesTheSkillAndCappedDodgeMisses()
        {
            using (GameSession game = Fight("Stage1"))
            {
                dynamic data = game.Static("DataInterface", "Instance");
                data.PlayerDog.AttackValue = 100;
                data.EnemyDog.DefenceValue = 20;
                game.Run("click 1011", "wait 4");
                Assert.Equal(150 - (int)(100 * (1 - 20 / 100f) * 1.5f), (int)data.EnemyDog.Blood);

                data.EnemyDog.DefenceValue = 500;
                game.Run("wait 6.8");
                int blood = (int)data.EnemyDog.Blood;
                game.Run("click 1011", "wait 4");
                Assert.Equal(blood, (int)data.EnemyDog.Blood);

                data.EnemyDog.DefenceValue = 0;
                data.EnemyDog.DodgeValue = 500f;
                game.Run("wait 6.8");
                blood = (int)data.EnemyDog.Blood;
                Assert.Contains("\"MISS\"", game.Run("click 1011", "wait 4", "show FightViewTest"));
                Assert.Equal(blood, (int)data.EnemyDog.Blood);
            }
        }

        [Fact]
        public void TheEnemyPicksSkillsByItsHealthTier()
        {
            using (GameSession game = Fight("Stage1"))
            {
                object enemy = game.Static("DataInterface", "Instance").EnemyDog;
                dynamic monster = game.Static("GameData", "Instance").monsterDataDictionary["1"];
                monster.preferRate1 = 1f;
                monster.preferRate3 = 1f;
                HashSet<string> Picks(int blood)
                {
                    ((dynamic)enemy).SetBlood(blood, false);
                    return new HashSet<string>(Enumerable.Range(0, 60).Select(i =>
                    {
                        GameSession.Invoke(enemy, "OnEnemy_ChooseAttack", null, System.EventArgs.Empty);
                        return (string)GameSession.Field(enemy, "skill_thisRound");
                    }));
                }
                // Stray Pup, always taking its preference: attacks (Bite 1011) above 60% blood, recovery
                // (Lick Wounds 1003) under 20%; at full blood only the basic attack.
                Assert.Equal(new[] { "1000" }, Picks(150));
                Assert.Equal(new[] { "1000", "1011" }, Picks(120).OrderBy(x => x));
                Assert.Equal(new[] { "1000", "1003" }, Picks(15).OrderBy(x => x));
            }
        }

        [Fact]
        public void ARewardUnlocksEachLevelsPartAndPaysOwnedPartsInGold()
        {
            using (GameSession game = Fight("Stage1"))
            {
                dynamic profile = Profile(game);
                dynamic part = game.Static("GameData", "Instance").partEquipDataDictionary["202"];
                object fightScene = game.Static("FightSceneManager", "Instance");
                // Stage 1 gives 50 gold and 120 EXP: from 90 EXP that reaches level 2, whose part is 202.
                profile.Exp = 90;
                object[] reward = { 0, null };
                GameSession.Invoke(fightScene, "GetBattleReward", reward);
                Assert.Equal(50, (int)reward[0]);
                Assert.Equal(new[] { "202" }, ((List<string>)reward[1]).ToArray());
                Assert.True((bool)part.UnLock);
                Assert.Equal(200, (int)profile.Gold);
                Assert.Equal(210, (int)profile.Exp);

                profile.Exp = 90;
                GameSession.Invoke(fightScene, "GetBattleReward", reward);
                Assert.Equal(50 + (int)part.price, (int)reward[0]);
                Assert.Empty((List<string>)reward[1]);
                Assert.Equal(250 + (int)part.price, (int)profile.Gold);
            }
        }
    }
}
