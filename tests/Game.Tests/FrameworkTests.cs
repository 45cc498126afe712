using System;
using System.Collections;
using Xunit;

namespace Game.Tests
{
    /// <summary>The ZendaRa battle kit, driven on the live objects of a Stage 1 fight.</summary>
    public class FrameworkTests
    {
        static dynamic NewObject(GameSession game, string name, dynamic parent = null)
        {
            dynamic go = Activator.CreateInstance(game.Type("UnityEngine.GameObject"), name);
            if (parent != null)
            {
                go.transform.SetParent(parent.transform);
            }
            return go;
        }

        [Fact]
        public void ASecondPushReplacesTheRunningOneAndKeepsItsSpeed()
        {
            using (GameSession game = FightTests.Fight("Stage1"))
            {
                dynamic dog = game.Static("DataInterface", "Instance").PlayerDog;
                float x = dog.transform.position.x;
                dog.PushCharacter(1f, 1f, 1);
                dog.PushCharacter(1f, 1f, 1);
                game.Run("wait 0.5");
                // Two first steps of 1/30 each, then half a second at one unit a second.
                Assert.InRange((float)dog.transform.position.x - x, 0.5f, 0.65f);
            }
        }

        [Fact]
        public void AnEndlessWaveSpawnsItsLoopEntrysMonsterAtTheEnemyBornPoint()
        {
            using (GameSession game = FightTests.Fight("Stage1"))
            {
                dynamic data = game.Static("DataInterface", "Instance");
                dynamic loader = game.Static("ZendaRa.StrategyGameKit.CharacterLoader", "Instance");
                data.CurrentGameMode = (dynamic)Enum.ToObject(game.Type("ZendaRa.GameMode"), 1);
                loader.OpponentContainer_Loop.Add((dynamic)Activator.CreateInstance(game.Type("CharacterUnit"), "3", 1f, null));
                ((IEnumerator)GameSession.Invoke(loader, "CallOpponent")).MoveNext();

                dynamic enemy = loader.OpponentTeamList[loader.OpponentTeamList.Count - 1];
                Assert.Equal("3", (string)enemy.CharacterData.monsterData.Id);
                Assert.Equal((float)game.Static("FightSceneManager", "Instance").PointConfig.EnemyBornPositionX, (float)enemy.transform.position.x);
            }
        }

        [Fact]
        public void AdsorbMoveEndsOnATargetStraightAboveAndCallsBack()
        {
            using (GameSession game = FightTests.Fight("Stage1"))
            {
                dynamic mover = NewObject(game, "mover"), target = NewObject(game, "target");
                target.transform.position = (dynamic)Activator.CreateInstance(game.Type("UnityEngine.Vector3"), 0f, 3f, 0f);
                bool done = false;
                dynamic util = game.Call("ZendaRa.StrategyGameKit.ExtensionUtil", "GetInstance");
                util.AdsorbMove(mover.transform, target.transform, 0.5f, 1f, (Action)(() => done = true));
                game.Run("wait 1");
                Assert.True(done);
                Assert.Equal(3f, (float)mover.transform.position.y);
            }
        }

        [Fact]
        public void HideAndShowAllParticleReachEveryEffectUnderTheEffectRoot()
        {
            using (GameSession game = FightTests.Fight("Stage1"))
            {
                dynamic projectile = NewObject(game, "projectile");
                dynamic root = NewObject(game, "root", NewObject(game, "effects", projectile));
                dynamic[] effects = { NewObject(game, "a", root), NewObject(game, "b", root), NewObject(game, "c", root) };
                object component = projectile.AddComponent(game.Type("ZendaRa.StrategyGameKit.Projectile2D"));
                GameSession.Invoke(component, "HideAllParticle");
                Assert.All(effects, e => Assert.False((bool)e.activeSelf));
                GameSession.Invoke(component, "ShowAllParticle");
                Assert.All(effects, e => Assert.True((bool)e.activeSelf));
            }
        }
    }
}
