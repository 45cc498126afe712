/*
 * Checks the variation screen, where a part is bought and equipped. Gold, the equipped ids and the
 * stats are read through GameData's profile "0" and partEquipDataDictionary. Profile, Part and
 * Stat are short paths to those objects, and Stat reads a float profile property by name. The
 * tests cover buying and a restart, the effect objects DogSkin puts on a slot, the one-time stat
 * bonus, and purchases that must be refused.
 */
using Xunit;

namespace Game.Tests
{
    public class VariationTests
    {
        static dynamic Profile(GameSession game)
        {
            return game.Static("GameData", "Instance").profileDictionary["0"];
        }

        static dynamic Part(GameSession game, string id)
        {
            return game.Static("GameData", "Instance").partEquipDataDictionary[id];
        }

        static float Stat(GameSession game, string stat)
        {
            object profile = Profile(game);
            // The stat is read through reflection by property name. A missing name or a property
            // that is not a float throws instead of returning a value.
            return (float)profile.GetType().GetProperty(stat).GetValue(profile);
        }

        [Fact]
        public void ConfirmingANewPartEquipsItForItsPriceAndARestartKeepsIt()
        {
            string saves;
            using (GameSession game = new GameSession())
            {
                saves = game.SaveDir;
                // Before any variation the home scene shows a RedPoint. The leading newline
                // matches it only as its own output line.
                Assert.Contains("\nRedPoint", game.Run("wait 10", "click Play_Button", "wait 3", "show RedPoint"));
                game.Run("click Variation", "wait 1");
                // The default part 101 carries the equipped star. 102 is unlocked and new, and 103
                // is locked.
                Assert.Contains("star", game.Run("show Parts/101"));
                string fresh = game.Run("show Parts/102");
                Assert.Contains("NewTip", fresh);
                Assert.DoesNotContain("LockMask", fresh);
                Assert.Contains("LockMask", game.Run("show Parts/103"));

                string chosen = game.Run("click 102", "show EquipDetail", "show GoldText");
                Assert.Contains("Description \"A wolf's head.", chosen);
                Assert.Contains("Bonus \"First time variation ATK: +5\"", chosen);
                // GoldText shows 102's price of 100. After Confirm, the home scene shows 50 coins.
                Assert.Contains("GoldText \"100\"", chosen);

                game.Run("click Confirm", "wait 1");
                string equipped = game.Run("show Parts/102");
                Assert.Contains("star", equipped);
                Assert.DoesNotContain("NewTip", equipped);
                Assert.DoesNotContain("star", game.Run("show Parts/101"));

                string home = game.Run("click Back", "wait 1", "show BattleEquipName", "show Coins");
                Assert.Contains("BattleEquipName \"Wild Pup\"", home);
                Assert.Contains("coinText \"50\"", home);
            }
            // Restarting on the same save folder has to keep the equipped part and the coins. The
            // red point is gone, and part 102 stays marked as varied.
            using (GameSession game = new GameSession(saves))
            {
                string home = game.Run("wait 10", "click Play_Button", "wait 3", "show BattleEquipName", "show Coins", "show RedPoint");
                Assert.Contains("BattleEquipName \"Wild Pup\"", home);
                Assert.Contains("coinText \"50\"", home);
                Assert.DoesNotContain("\nRedPoint", home);
                Assert.Equal(new[] { "102", "201", "301", "401" }, (string[])Profile(game).CurrentBattleEquipId);
                // 45 is the starting ATK of 40 plus the +5 first-time bonus of part 102.
                Assert.Equal(45f, (float)Profile(game).ATK);
                Assert.True((bool)Part(game, "102").Refresh);
            }
        }

        [Fact]
        public void APartsLastingEffectReplacesTheOneOnItsSlotAndAMonstersSpiderEffectSitsUpright()
        {
            using (GameSession game = new GameSession())
            {
                game.Run("wait 10", "click Play_Button", "wait 3");
                object home = ((dynamic)game.Call("UnityEngine.GameObject", "Find", "HomeSceneView")).GetComponent(game.Type("HomeSceneView"));
                // DogSkin sits on the first child of the home view's MainRole. The slot is the
                // transform of its first sprite renderer, which holds the effect objects.
                dynamic skin = ((dynamic)GameSession.Field(home, "MainRole")).transform.GetChild(0).GetComponent(game.Type("DogSkin"));
                dynamic slot = ((dynamic)GameSession.Field(skin, "spriteRenderer"))[0].transform;
                Part(game, "101").permanentEffect = "glow";
                Part(game, "102").permanentEffect = "zhizhu_EYE";

                skin.SetSkin("101", false);
                // Setting 101 and then 101 with 102 leaves one effect on the slot, the clone of
                // 102's effect, instead of both.
                skin.SetSkin(new[] { "101", "102" }, false);
                game.Run("wait 0.1");
                Assert.Equal(1, (int)slot.childCount);
                Assert.Equal("zhizhu_EYE(Clone)", (string)slot.GetChild(0).name);

                skin.SetSkin("102", true);
                game.Run("wait 0.1");
                // A localRotation w of 1 is the identity rotation, so the effect is not rotated.
                Assert.Equal(1f, (float)slot.GetChild(0).localRotation.w);
            }
        }

        [Theory]
        [InlineData("102", "ATK", "ATK", 40f, 5)]
        [InlineData("103", "DEF", "DEF", 20f, 5)]
        [InlineData("202", "HP", "HP", 300f, 50)]
        [InlineData("302", "Dodge", "DOG", 5f, 5)]
        public void TheFirstVariationOfAPartRaisesTheStatItsBonusLineNamesOnce(string id, string label, string stat, float before, int pre)
        {
            using (GameSession game = new GameSession())
            {
                game.Run("wait 10", "click Play_Button", "wait 3");
                // The gold, unlocking and clearing Refresh make any part buyable and eligible for
                // the first-time bonus.
                Profile(game).Gold = 1000;
                Part(game, id).UnLock = true;
                Part(game, id).Refresh = false;
                string detail = game.Run("click Variation", "wait 1", "click " + id, "show Bonus");
                Assert.Contains("Bonus \"First time variation " + label + ": +" + pre + "\"", detail);

                // Confirm is clicked twice. The gold drops by two prices, but the stat rises only
                // once. Example for 102: ATK goes from 40 to 45, and gold from 1000 to 1000 - 2 ×
                // price.
                game.Run("click Confirm", "click Confirm");
                Assert.Equal(before + pre, Stat(game, stat));
                Assert.Equal(1000 - 2 * int.Parse((string)Part(game, id).gold), (int)Profile(game).Gold);
            }
        }

        [Theory]
        [InlineData("103", 150)]
        [InlineData("102", 99)]
        public void ALockedPartOrTooLittleGoldChangesNothing(string id, int gold)
        {
            using (GameSession game = new GameSession())
            {
                game.Run("wait 10", "click Play_Button", "wait 3");
                Profile(game).Gold = gold;
                game.Run("click Variation", "wait 1", "click " + id, "click Confirm", "wait 1");
                Assert.Equal(gold, (int)Profile(game).Gold);
                Assert.Equal(new[] { "101", "201", "301", "401" }, (string[])Profile(game).CurrentBattleEquipId);
                // Starting values of ATK, DEF, HP and DOG, the same base values the bonus theory
                // uses.
                Assert.Equal(new[] { 40f, 20f, 300f, 5f }, new[] { Stat(game, "ATK"), Stat(game, "DEF"), Stat(game, "HP"), Stat(game, "DOG") });
                Assert.False((bool)Part(game, id).Refresh);
                Assert.DoesNotContain("star", game.Run("show Parts/" + id));
            }
        }
    }
}
