/*
 * Checks the stage chooser against the main mission progress stored in the profile. Slots reads
 * the four slot objects under StageChooseView/Panel and joins each slot's sprite name and text
 * into one line that a test compares with a single string. The tests change the progress, open the
 * chooser, page it with leftBtn and rightBtn, and check that only open stages load FightScene and
 * set CurrentStageId.
 */
using System.Linq;
using Xunit;

namespace Game.Tests
{
    public class StageTests
    {
        /// <summary>Each slot under the StageChooseView's Panel as "sprite text", or "blank" when its image is off.</summary>
        static string Slots(GameSession game)
        {
            // Slots Stage1 to Stage4, in order, joined as "a | b | c | d".
            return string.Join(" | ", Enumerable.Range(1, 4).Select(i =>
            {
                dynamic image = Slot(game, i).GetComponent(game.Type("UnityEngine.UI.Image"));
                dynamic text = Slot(game, i).transform.Find("Text").GetComponent(game.Type("UnityEngine.UI.Text"));
                // Trim drops the trailing space when the text is empty, so a locked slot reads
                // "stage_gray" and not "stage_gray ".
                return image.enabled ? (image.sprite.name + " " + text.text).Trim() : "blank";
            }));
        }

        static dynamic Slot(GameSession game, int i)
        {
            return game.Call("UnityEngine.GameObject", "Find", "StageChooseView/Panel/Stage" + i);
        }

        [Fact]
        public void ANewUserSeesTheFirstStageGreenPagesAndStartsItsFight()
        {
            using (GameSession game = new GameSession())
            {
                game.Run("wait 10", "click Play_Button", "wait 3", "click Fight", "wait 0.2");
                Assert.Equal("stage_green 1 | stage_gray | stage_gray | stage_gray", Slots(game));
                // The next stage's slot is enlarged above 1.05 while the other slots stay at scale
                // 1.
                Assert.True((float)Slot(game, 1).transform.localScale.x > 1.05f);
                Assert.Equal(1f, (float)Slot(game, 2).transform.localScale.x);
                Assert.Contains("leftBtn is not interactable", game.Run("click leftBtn"));

                game.Run("click rightBtn");
                // The second page has two locked slots, and its last two images are switched off.
                Assert.Equal("stage_gray | stage_gray | blank | blank", Slots(game));
                Assert.Contains("rightBtn is not interactable", game.Run("click rightBtn"));
                Assert.Contains("Stage1 is not interactable", game.Run("click Stage1"));

                game.Run("click leftBtn", "click quit");
                Assert.Null(game.Call("UnityEngine.GameObject", "Find", "StageChooseView"));

                Assert.Contains("[Scene] loaded FightScene", game.Run("click Fight", "click Stage1", "wait 1"));
                Assert.Equal("1", (string)game.Static("DataInterface", "Instance").CurrentStageId);
            }
        }

        [Theory]
        [InlineData("2", "stage_blue 1 | stage_blue 2 | stage_green 3 | stage_gray", "Stage4", "Stage2", "2")]
        [InlineData("4", "stage_green 5 | stage_gray | blank | blank", "Stage3", "Stage1", "5")]
        [InlineData("6", "stage_blue 1 | stage_blue 2 | stage_blue 3 | stage_blue 4", "leftBtn", "Stage4", "4")]
        public void StagesShowTheProgressOnTheNextStagesPageAndOnlyOpenOnesStartAFight(string progress, string slots, string dead, string open, string stageId)
        {
            using (GameSession game = new GameSession())
            {
                game.Run("wait 10", "click Play_Button", "wait 3");
                // The progress is set after the home scene loads but before Fight builds the
                // chooser, so the view reads the new value.
                game.Static("GameData", "Instance").profileDictionary["0"].MainMissionProgress = progress;
                game.Run("click Fight");
                // Example for "4": stages 1 to 4 are done, so the chooser opens on the page where
                // stage 5 is first and green. Stage1 on that page therefore starts stage 5, and
                // CurrentStageId becomes "5".
                Assert.Equal(slots, Slots(game));

                Assert.Contains(dead + " is not interactable", game.Run("click " + dead));
                Assert.Contains("[Scene] loaded FightScene", game.Run("click " + open, "wait 1"));
                Assert.Equal(stageId, (string)game.Static("DataInterface", "Instance").CurrentStageId);
            }
        }
    }
}
