/*
 * These tests drive a Stage 1 turn battle started by FightTests.Fight, stepping it one battle
 * state at a time with Next and reading blood and stats on the dogs through dynamic access.
 * AddBuff puts a table buff on a dog outside any skill by calling BuffSystem and then broadcasting
 * the UI message, so both the stats and the _1PBuffList or _2PBuffList bar change. The checks
 * follow each buff's effect across the goal's turn starts and ends until its rounds run out.
 */
using System;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The buffs that skills apply in the turn battle. Stage 1's Stray Pup: 150 blood, ATK 20, DEF 0, DOG 0; the
    /// player's dog: 300 blood, ATK 40, DEF 20, DOG 5, with Claw Rake (1001, bleed), Headbutt (1002, dizzy) and
    /// Spiky Coat (1008, thorns).
    /// </summary>
    public class BuffTests
    {
        /// <summary>Runs frames until the battle enters the state anew; returns what was printed.</summary>
        static string Next(GameSession game, string state)
        {
            dynamic data = game.Static("DataInterface", "Instance");
            string log = "";
            // The first loop moves off the state if the battle is already in it, so the call waits
            // for the next entry rather than returning at once; each loop is capped at 300 steps
            // of 0.1 s so a stuck battle gives a failed assertion instead of hanging.
            for (int i = 0; i < 300 && data.CurrentBattleState.ToString() == state; i++) log += game.Run("wait 0.1");
            for (int i = 0; i < 300 && data.CurrentBattleState.ToString() != state; i++) log += game.Run("wait 0.1");
            return log;
        }

        /// <summary>Adds the table's buff to the goal as a dog's damage frame does: BuffSystem.AddBuff, then UI_AddBuff.</summary>
        static void AddBuff(GameSession game, string id, object goal)
        {
            // BuffInfo is built from the buff table row for the id, and the goal is passed for
            // both of AddBuff's last two arguments.
            object info = Activator.CreateInstance(game.Type("BuffInfo"), (object)game.Static("GameData", "Instance").buffDataDictionary[id]);
            object buff = GameSession.Invoke(game.Static("BuffSystem", "Instance"), "AddBuff", info, goal, goal);
            // Messenger has several Broadcast overloads; the one with two generic parameters is
            // picked and closed over BaseCharacter and Buff, then invoked with a null target
            // because it is static.
            game.Type("Messenger").GetMethods().First(m => m.Name == "Broadcast" && m.GetGenericArguments().Length == 2)
                .MakeGenericMethod(game.Type("ZendaRa.StrategyGameKit.BaseCharacter"), game.Type("ZendaRa.StrategyGameKit.Buff"))
                .Invoke(null, new[] { "UI_AddBuff", goal, buff });
        }

        /// <summary>Leaves the enemy only its basic attack, so its own skills change no blood or stats.</summary>
        static void BasicAttackOnly(object enemy)
        {
            ((dynamic)GameSession.Field(enemy, "alternativeSkill")).Clear();
        }

        [Fact]
        public void ABleedSkillTakesATenthOfMaxBloodAtTheStartOfEachGoalTurnUntilItsRoundsEndAndCanKill()
        {
            using (GameSession game = FightTests.Fight("Stage1"))
            {
                dynamic data = game.Static("DataInterface", "Instance");
                dynamic enemy = data.EnemyDog;
                BasicAttackOnly(enemy);
                // With the player's attack at 0, the skill's hit itself takes no blood (still 150
                // below), so every later loss comes from bleed alone.
                data.PlayerDog.AttackValue = 0;
                game.Run("wait 12", "click 1001");
                Next(game, "Player_DealPostBuff");
                Assert.Contains("1001 \"Bleed 3\"", game.Run("show _2PBuffList"));
                Assert.Equal(150, (int)enemy.Blood);

                // Enemy_DealForeBuff is the start of the enemy's turn, where bleed ticks a tenth
                // of 150, which is 15, so 150 becomes 135.
                Assert.Contains("[Audio] tone bleed", Next(game, "Enemy_DealForeBuff"));
                Assert.Equal(135, (int)enemy.Blood);
                Assert.Contains("1001 \"Bleed 2\"", game.Run("show _2PBuffList"));
                Next(game, "Enemy_DealForeBuff");
                Next(game, "Enemy_DealForeBuff");
                // After two more ticks, 135 becomes 105 and the three rounds are used up; the
                // fourth turn start below takes nothing.
                Assert.Equal(105, (int)enemy.Blood);
                Assert.DoesNotContain("1001", game.Run("show _2PBuffList"));
                Next(game, "Enemy_DealForeBuff");
                Assert.Equal(105, (int)enemy.Blood);

                game.Run("click 1001");
                Next(game, "Player_DealPostBuff");
                // At 10 blood, the next 15-point tick kills the enemy: blood stops at 0 and a die
                // animation plays.
                enemy.SetBlood(10, false);
                Assert.Matches("EnemyDog\\(Clone\\) plays die[01]", Next(game, "Enemy_DealForeBuff"));
                Assert.Equal(0, (int)enemy.Blood);
            }
        }

        [Fact]
        public void ADizzySkillSkipsTheGoalsNextTurn()
        {
            using (GameSession game = FightTests.Fight("Stage1"))
            {
                dynamic data = game.Static("DataInterface", "Instance");
                game.Run("wait 22", "click 1002");
                Next(game, "Player_DealPostBuff");
                Assert.Contains("1002 \"Dizzy 1\"", game.Run("show _2PBuffList"));
                int blood = (int)data.PlayerDog.Blood;

                // Dizzy 1 makes the enemy skip its next turn: no enemy animation plays, the
                // player's blood is unchanged, and the buff is gone by the player's next turn
                // start.
                string skipped = Next(game, "Player_DealForeBuff");
                Assert.DoesNotContain("EnemyDog(Clone) plays", skipped);
                Assert.Equal(blood, (int)data.PlayerDog.Blood);
                Assert.DoesNotContain("1002", game.Run("show _2PBuffList"));
                // One turn later, the enemy attacks again.
                Assert.Contains("EnemyDog(Clone) plays attack", Next(game, "Player_DealForeBuff"));
            }
        }

        [Fact]
        public void RecoverHealsATenthOfMaxBloodAtTheTurnStartAndSuckHealsHalfTheDamageDealt()
        {
            using (GameSession game = FightTests.Fight("Stage1"))
            {
                dynamic player = game.Static("DataInterface", "Instance").PlayerDog;
                AddBuff(game, "1003", player);
                AddBuff(game, "1004", player);
                // Recover (1003) and Suck (1004) are on the player at 100 of 300 blood: the turn
                // start heals 30, giving 130, and skill 1011's 60 damage heals half, 30 more.
                player.SetBlood(100, false);
                game.Run("click 1011");
                Next(game, "Player_DealForeBuff");
                Assert.Equal(130, (int)player.Blood);
                Next(game, "Player_DealPostBuff");
                Assert.Equal(130 + 60 / 2, (int)player.Blood);
                // One round of Recover has been used, so 2 are left.
                Assert.Contains("1003 \"Recover 2\"", game.Run("show _1PBuffList"));
            }
        }

        static float Stat(object dog, string name)
        {
            // A stat may be a property or a field, so the property is tried first and the field
            // after; Convert.ToSingle turns either an int or a float into a float.
            return Convert.ToSingle(dog.GetType().GetProperty(name)?.GetValue(dog) ?? dog.GetType().GetField(name).GetValue(dog));
        }

        [Theory]
        [InlineData("1005", "PlayerDog", "DodgeValue", 5, 10)]
        [InlineData("1006", "PlayerDog", "DodgeValue", 5, 15)]
        [InlineData("1007", "EnemyDog", "AttackValue", 20, 14)]
        [InlineData("1009", "PlayerDog", "DefenceValue", 20, 10)]
        public void AStatBuffChangesItsStatForItsRoundsThenRestoresIt(string id, string dog, string stat, float before, float during)
        {
            using (GameSession game = FightTests.Fight("Stage1"))
            {
                object data = game.Static("DataInterface", "Instance");
                object goal = data.GetType().GetField(dog).GetValue(data);
                string turnEnd = dog == "PlayerDog" ? "Player_DealPostBuff" : "Enemy_DealPostBuff";
                string bar = dog == "PlayerDog" ? "show _1PBuffList" : "show _2PBuffList";
                Assert.Equal(before, Stat(goal, stat));
                AddBuff(game, id, goal);
                // A stat buff takes effect as soon as it is added, for example Dodge 5 becoming 10
                // for 1005.
                Assert.Equal(during, Stat(goal, stat));

                // Rounds count down at the end of the goal's own turn: the stat holds through the
                // first end and is restored at the second, when the bar drops the buff.
                Next(game, turnEnd);
                Assert.Equal(during, Stat(goal, stat));
                Assert.Contains(id + " \"", game.Run(bar));
                Next(game, turnEnd);
                Assert.Equal(before, Stat(goal, stat));
                Assert.DoesNotContain(id, game.Run(bar));
            }
        }

        [Fact]
        public void BacklashTakesHalfTheDamageItsGoalDealtAtTheEndOfItsTurn()
        {
            using (GameSession game = FightTests.Fight("Stage1"))
            {
                dynamic data = game.Static("DataInterface", "Instance");
                dynamic enemy = data.EnemyDog;
                BasicAttackOnly(enemy);
                // With the player's dodge at 0, the enemy's basic attack always lands for 16 (ATK
                // 20 against DEF 20), which makes the checks exact.
                data.PlayerDog.DodgeValue = 0f;
                AddBuff(game, "1010", enemy);
                Next(game, "Enemy_Attack");
                int playerBlood = (int)data.PlayerDog.Blood, enemyBlood = (int)enemy.Blood;
                Next(game, "Enemy_DealPostBuff");
                Assert.Equal(playerBlood - 16, (int)data.PlayerDog.Blood);
                // Backlash (1010) on the enemy costs it half the 16 it dealt, that is 8, at the
                // end of its turn.
                Assert.Equal(enemyBlood - 8, (int)enemy.Blood);
            }
        }

        [Fact]
        public void AThornsSkillHurtsTheAttackerUntilItsRoundsEnd()
        {
            using (GameSession game = FightTests.Fight("Stage1"))
            {
                dynamic data = game.Static("DataInterface", "Instance");
                dynamic enemy = data.EnemyDog;
                BasicAttackOnly(enemy);
                data.PlayerDog.DodgeValue = 0f;
                // Returns the blood the enemy loses between its attack and the end of its turn;
                // this is the part of the hit that thorns sends back.
                int Reflected()
                {
                    Next(game, "Enemy_Attack");
                    int blood = (int)enemy.Blood;
                    Next(game, "Enemy_DealPostBuff");
                    return blood - (int)enemy.Blood;
                }
                game.Run("wait 12", "click 1008");
                Assert.Contains("[Audio] tone thorns", Next(game, "Player_DealPostBuff"));
                Assert.Contains("1008 \"Thorns 2\"", game.Run("show _1PBuffList"));
                // Each of the two thorns rounds reflects half of the 16-point hit, which is 8.
                Assert.Equal(16 / 2, Reflected());
                Assert.Equal(16 / 2, Reflected());
                // The player's next turn end uses up the last round, so the bar drops 1008 and the
                // next enemy attack loses nothing.
                Next(game, "Player_DealPostBuff");
                Assert.DoesNotContain("1008", game.Run("show _1PBuffList"));
                Assert.Equal(0, Reflected());
            }
        }
    }
}
