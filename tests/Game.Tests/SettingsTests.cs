/*
 * Drives the game through GameSession scripts to check the settings screen: music and sound
 * switches, the mail, share and store buttons, and the quit dialog that Escape opens. Most tests
 * first reach the home scene with the Home script, then open Setting and compare the text each Run
 * returns against expected log lines. The persistence test uses two sessions on one save folder,
 * so the second session sees only what the first one wrote. The exit test starts the game as a
 * separate process, because it checks that the program itself ends.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace Game.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// The same wait, click, wait sequence the start tests use to reach the home scene; callers
        /// split it on newlines into separate commands.
        /// </summary>
        const string Home = "wait 10\nclick Play_Button\nwait 3";

        [Fact]
        public void MusicAndSoundSwitchedOffStayOffOnTheNextStart()
        {
            string saves;
            using (GameSession first = new GameSession())
            {
                // The folder is kept after the first session is disposed, so the second session
                // can reopen the saves it left.
                saves = first.SaveDir;
                first.Run(Home.Split('\n'));
                first.Run("click Setting");
                string music = first.Run("click Music", "show Music");
                Assert.Contains("[Audio] stop homebg", music);
                Assert.Contains("Child0", music);
                Assert.Contains("Child0", first.Run("click Sound", "show Sound"));
                // Going back and reopening settings with sound off must not play a tone.
                Assert.DoesNotContain("[Audio] tone", first.Run("click Back", "click Setting"));
            }
            using (GameSession second = new GameSession(saves))
            {
                // On a fresh start the saved music-off state has to stop the home music from
                // starting.
                string home = second.Run(Home.Split('\n'));
                Assert.DoesNotContain("[Audio] play homebg", home);
                string settings = second.Run("click Setting", "show Music", "show Sound");
                Assert.DoesNotContain("[Audio] tone", settings);
                // Counts occurrences of Child0: two matches split the text into three pieces, so
                // Length - 1 is 2, one for each switch.
                Assert.Equal(2, settings.Split("Child0").Length - 1);
                Assert.Contains("[Audio] play homebg", second.Run("click Music"));
            }
        }

        [Fact]
        public void EmailShareAndCollectOpenTheMailAppTheSharePageAndTheStorePage()
        {
            using (GameSession game = new GameSession())
            {
                game.Run(Home.Split('\n'));
                game.Run("click Setting");
                Assert.Contains("[Application] OpenURL mailto:support@dogfight.example.com", game.Run("click Email"));
                Assert.Contains("[Application] OpenURL https://www.facebook.com/sharer/sharer.php?u=https%3A%2F%2Fapps.apple.com%2Fapp%2Fid1000000001", game.Run("click Share"));
                Assert.Contains("[Application] OpenURL https://apps.apple.com/app/id1000000001", game.Run("click Collect"));
            }
        }

        [Fact]
        public void EscapeFromSettingsOpensOneQuitDialogThatCancelCloses()
        {
            using (GameSession game = new GameSession())
            {
                game.Run(Home.Split('\n'));
                game.Run("click Setting");
                string dialog = game.Run("key Escape", "show UIRoot");
                Assert.DoesNotContain("SettingView", dialog);
                Assert.Contains("QuitGameView", dialog);
                // While the dialog is open, a second Escape must not produce the remote-data line.
                Assert.DoesNotContain("[Heyzap] remote data", game.Run("key Escape"));

                string home = game.Run("click CancleBtn", "show UIRoot");
                Assert.DoesNotContain("QuitGameView", home);
                Assert.Contains("MainRole", home);
                // After Cancel closes it, Escape opens the dialog again.
                Assert.Contains("QuitGameView", game.Run("key Escape", "show QuitGameView"));
            }
        }

        [Fact]
        public async Task ConfirmInTheQuitDialogEndsTheProgram()
        {
            // Runs Game.dll under dotnet as its own process, so its exit and exit code can be
            // observed.
            ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Game.dll"))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            // Each run gets its own empty save folder through this variable, so earlier runs
            // cannot affect it.
            start.Environment["GAME_SAVE_DIR"] = Directory.CreateTempSubdirectory("game-save").FullName;
            using (Process game = Process.Start(start))
            {
                // Reading starts before any input is written, so a full output pipe cannot block
                // the game while the test waits for it to exit.
                Task<string> reading = game.StandardOutput.ReadToEndAsync();
                game.StandardInput.Write(Home + "\nkey Escape\nclick ConfirmBtn\n");
                game.StandardInput.Flush();
                try
                {
                    // Input stays open: only the button can end the program.
                    Assert.True(game.WaitForExit(60000));
                }
                finally
                {
                    // If the minute runs out, the process is killed so the test never leaves it
                    // running; the assertion above still fails the test.
                    if (!game.HasExited)
                    {
                        game.Kill();
                    }
                }
                string output = await reading;
                Assert.Contains("> click ConfirmBtn", output);
                Assert.DoesNotContain("[Player] quit", output);
                // Ending through the button has to give a nonzero exit code and must not log the
                // player quit line.
                Assert.NotEqual(0, game.ExitCode);
            }
        }
    }
}
