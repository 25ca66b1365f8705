/*
 * Drives a Player host with text commands and checks its text output for Area_19. Every test calls
 * PlayArea19, which starts the game once to create a save, edits the save so that practice counts
 * as finished, then presses the play buttons and runs the test's own commands. The assertions read
 * the output with After, read X/Z positions with At, and compare positions with Moved. Timings in
 * the commands (10.7, 2.01, 4.9 and so on) are the checkpoints that the expected health values and
 * positions depend on.
 */
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Xunit;
using static Tests.Player;

namespace Tests
{
    /// <summary>Area_19 (scene 3), reached as a player does: a save with practice finished, then Play.</summary>
    public class Area19Tests
    {
        /// <summary>
        /// PlayArea19 splits this on '|' into four separate commands, so one Shoot releases one
        /// arrow. With three arrows installed, the fourth Shoot in a test finds none left.
        /// </summary>
        const string Shoot = "touch down|touch hold 0.6|touch move 0 10|touch up";

        /// <summary>
        /// A first start makes the save; it is then given practice finished (levels 0–8 with
        /// scores), Area_19 unlocked and 3 test0 arrows installed. Without the cloud record the
        /// local save is what the next start loads.
        /// </summary>
        static string PlayArea19(Player player, params string[] commands)
        {
            // Its output is passed as the assertion message, so a run that writes no save shows
            // what the first start printed.
            string first = player.Play("wait 5");
            Assert.True(player.SaveFile != null, first);
            player.EditSave(save =>
            {
                save["TutorialSeen"] = true;
                save["PracticeTutorial"] = true;
                save["NikName"] = "Robin";
                save["PlayersArrowCount"][0]["InstalledCount"] = 3;
                // Level index 8 finished, which matches the nine score entries (levels 0–8)
                // written below.
                save["FinishedLevels"]["Sessionwise"][0]["LevelNo"] = 8;
                save["SessionLock"] = new JArray(0, 1);
                // One score per level index, from 0 through 8; Score comes from the static import
                // of Player.
                save["ScoreInfo"][0]["SessionWiseScore"] = new JArray(Enumerable.Range(0, 9).Select(i => Score(i, 25, 3)));
            });
            // The last "wait 0.1" is the checkpoint that tests read with At(output, "wait 0.1")
            // for the zombie's starting position.
            var start = new[] { "wait 5", "click PlayButton", "click ConfigPlayButton", "wait 0.1" };
            // The split flattens Shoot and any other '|' command into single commands before they
            // run after the start sequence.
            return player.Play(start.Concat(commands.SelectMany(c => c.Split('|'))).ToArray());
        }

        /// <summary>The world position shown first after the command.</summary>
        static (float X, float Z) At(string output, string command)
        {
            // It takes the first and third of the three numbers, skipping the middle one:
            // "position: -6 0 14" gives (-6, 14). InvariantCulture makes "0.5" parse in any
            // locale. If there is no match, the groups are empty and float.Parse throws.
            Match match = Regex.Match(After(output, command), @"position: (\S+) \S+ (\S+)");
            return (float.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture), float.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Sum of the X and Z differences. For example, (0, 2) against (-6, 14) gives 6 + 12 = 18.
        /// </summary>
        static float Moved((float X, float Z) a, (float X, float Z) b) => System.MathF.Abs(a.X - b.X) + System.MathF.Abs(a.Z - b.Z);

        [Fact]
        public void PlayAfterPracticeBuildsArea19Level0WithItsPathZombiesAndAHalfScaleArcher()
        {
            using var player = new Player();
            string output = PlayArea19(player, "state", "scene", "show Archer(Clone)", "show SignBoard(Clone)");
            Assert.Contains("level_name=Area_19_0", output);
            Assert.Contains("playing: Area_19 0", After(output, "state"));
            // The indentation requires Zombi to be directly under the path clone and ZombiHand
            // directly under Zombi.
            Assert.Contains("  Area19_L_1_Path(Clone)\n    Zombi\n      ZombiHand", output);
            Assert.Contains("    ZombiVellalio\n", output);
            Assert.Contains("scale: 0.5", After(output, "show Archer"));
            Assert.Contains("\"Area 19 - Level 1\"", After(output, "show SignBoard"));
        }

        [Fact]
        public void ZombiesAtThePathsEndAttackUntilTheArcherIsKilledThenReplayStartsAgain()
        {
            using var player = new Player();
            string output = PlayArea19(player, "show Zombi", "wait 10.7", "show HealthBar", "show BloodShade", "show HealthFill", "show Zombi",
                "wait 2.01", "show HealthBar", "show HealthFill", "wait 1.99", "show ExitState", "click ReplayButton", "wait 1", "show HealthBar");
            // The zombie starts within 0.5 of (-6, 14).
            Assert.True(Moved(At(output, "wait 0.1"), (-6, 14)) < 0.5f);
            string first = After(output, "wait 10.7");
            Assert.Contains("Animator Zombi: Play attack", first);
            // Health reads 70 after 10.7 s. The trailing newline stops "value: 70" from also
            // matching a longer number.
            Assert.Contains("value: 70\n", first);
            // The alpha must start with "0." followed by a nonzero digit, so the red shade is
            // partly visible rather than clear.
            Assert.Matches(@"BloodShade: shown\n  color: 1 0 0 0\.[1-9]", first);
            Assert.Contains("color: 0 1 0 1", first);
            Assert.Contains("animation: attack", first);
            // An exact position shows that the zombie has stopped at the path's end to attack.
            Assert.Equal((0f, 2f), At(output, "wait 10.7"));
            string second = After(output, "wait 2.01");
            // After 2.01 s more, health has fallen from 70 to 10 and the fill has turned from
            // green to red. After 1.99 s more, the archer is dead; a replay restores 100.
            Assert.Contains("value: 10\n", second);
            Assert.Contains("color: 1 0 0 1", second);
            Assert.Contains("ArcherGotKilled", After(output, "show ExitState"));
            Assert.Contains("value: 100\n", After(output, "click ReplayButton"));
        }

        [Fact]
        public void ArrowsOnBodyPartsHitInjureAndKillAZombieThatIsCountedWhenTheArrowsRunOut()
        {
            using var player = new Player();
            // A hand hit, then two head hits, each on its own shot 0.6 s apart. The last Shoot has
            // no arrow left.
            string output = PlayArea19(player, "wait 1.5", Shoot, "hit ZombiHand", "wait 0.6", Shoot, "hit ZombiHead", "wait 0.6", Shoot, "hit ZombiHead",
                "wait 4.9", "show Zombi", "wait 0.2", "show Zombi", Shoot, "show ExitState", "state", "wait 1", "click HomeButton", "wait 1", "show ChalangesButton");
            Assert.Contains("Animator Zombi: Play hit", After(output, "hit ZombiHand"));
            Assert.Contains("Animator Zombi: Play agonizing", output);
            Assert.Contains("Animator Zombi: Play death", After(output, "hit ZombiHead"));
            // The dead zombie is still present 4.9 s after the wait starts, and gone within the
            // next 0.2 s.
            Assert.Contains("animation: death", After(output, "wait 4.9"));
            Assert.Contains("no object Zombi", After(output, "wait 0.2"));
            Assert.Contains("OutOfArrow", After(output, "show ExitState"));
            // Three hits on three shots. The fourth Shoot, made with no arrows left, is not
            // counted as a shot and ends the level with OutOfArrow.
            Assert.Contains("shots 3 on aim 3 bull's eye 0 missed 0 zombies 1", After(output, "state"));
            Assert.Contains("ChalangesButton: shown", After(output, "click HomeButton"));
        }

        [Fact]
        public void AZombieHitTwiceInItsStopWalksOnAfterItAndStandsStillThroughALongPause()
        {
            using var player = new Player();
            string output = PlayArea19(player, "wait 1.5", Shoot, "hit ZombiHand", "wait 0.6", Shoot, "hit ZombiHand", "wait 6", "show Zombi", "wait 1", "show Zombi",
                "click PauseButton", "click ResumeButton", "click PauseButton", "click ResumeButton", "click PauseButton", "show Zombi", "wait 8", "show Zombi");
            // After two hand hits, the zombie moves more than 1 in the second between these
            // readings.
            Assert.True(Moved(At(output, "wait 6"), At(output, "wait 1")) > 1);
            // At reads the first "show Zombi" after the first pause click. That reading comes
            // after the pause/resume clicks end paused, so exact equality means no movement
            // through the 8 s pause.
            Assert.Equal(At(output, "click PauseButton"), At(output, "wait 8"));
        }

        [Fact]
        public void AZombieHitAgainWhileDyingIsCountedOnce()
        {
            using var player = new Player();
            // Three head hits: the first kills, and the next two land while the zombie is dying.
            // The trailing space in "zombies 1 " stops a count such as 10 from matching.
            string output = PlayArea19(player, "wait 1.5", Shoot, "hit ZombiHead", "wait 0.6", Shoot, "hit ZombiHead", "wait 0.6", Shoot, "hit ZombiHead", Shoot, "state");
            Assert.Contains("Animator Zombi: Play death", After(output, "hit ZombiHead", 1));
            Assert.Contains("zombies 1 ", After(output, "state"));
        }

        [Fact]
        public void TwoZombiesHitByTwoArrowsAtOnceAreBothHitAndStandStillThroughAPauseInTheirStopThenWalkOn()
        {
            using var player = new Player();
            // Two arrows are in flight before either hit is reported, one for each zombie.
            string output = PlayArea19(player, "wait 1.5", Shoot, Shoot, "hit ZombiHand", "hit ZombiVellalioHand",
                "wait 1", "click PauseButton", "show Zombi", "wait 6", "show Zombi", "click ResumeButton", "wait 1", "show Zombi");
            Assert.Contains("Animator Zombi: Play hit", After(output, "hit ZombiHand"));
            Assert.Contains("Animator ZombiVellalio: Play hit", After(output, "hit ZombiVellalioHand"));
            // Equal positions across 6 s paused, then more than 1 of movement within 1 s of
            // resuming.
            Assert.Equal(At(output, "click PauseButton"), At(output, "wait 6"));
            Assert.True(Moved(At(output, "wait 6"), At(output, "click ResumeButton")) > 1);
        }

        [Fact]
        public void PauseAndTheQuitDialogStopTheZombiesAndResumeOrNoLetsThemWalkOn()
        {
            using var player = new Player();
            string output = PlayArea19(player, "wait 2", "click PauseButton", "show Zombi", "wait 2.01", "show Zombi", "click ResumeButton", "wait 1", "show Zombi",
                "key escape", "wait 2.02", "show Zombi", "click NoButton", "wait 1.01", "show Zombi");
            Assert.Contains("(paused)", After(output, "click PauseButton"));
            // Paused for 2.01 s, the zombie moves less than 0.05. After Resume it moves more than
            // 1 in 1 s. Escape pauses the game again, and No lifts the pause.
            Assert.True(Moved(At(output, "click PauseButton"), At(output, "wait 2.01")) < 0.05f);
            Assert.True(Moved(At(output, "wait 2.01"), At(output, "click ResumeButton")) > 1);
            Assert.Contains("(paused)", After(output, "wait 2.02"));
            Assert.True(Moved(At(output, "wait 2.02"), At(output, "click NoButton")) > 1);
            Assert.DoesNotContain("(paused)", After(output, "click NoButton"));
        }

        [Fact]
        public void EscapeOverThePauseWindowThenNoAndResumeLetsTheZombiesWalkOn()
        {
            using var player = new Player();
            string output = PlayArea19(player, "wait 2", "click PauseButton", "wait 0.5", "key escape", "wait 0.5", "click NoButton", "wait 0.5",
                "click ResumeButton", "wait 1", "show Zombi", "wait 2", "show Zombi");
            // After escape, No and Resume, the zombies must move more than 1 over the last 2 s.
            Assert.True(Moved(At(output, "wait 1"), At(output, "wait 2")) > 1);
        }

        [Fact]
        public void ZombiesLandNoAttackWhileTheGameIsPaused()
        {
            using var player = new Player();
            string output = PlayArea19(player, "wait 10.7", "click PauseButton", "wait 8", "show HealthBar", "click ResumeButton", "wait 2.5", "show HealthBar");
            // The 10.7 s attack left health at 70, and it stays there through 8 s paused. The next
            // 2.5 s of play take it to 10, as in the 2.01 s case above.
            Assert.Contains("value: 70\n", After(output, "wait 8"));
            Assert.Contains("value: 10\n", After(output, "wait 2.5"));
        }

        [Fact]
        public void TheLevelsZombiesLoadThroughAddressablesAndInstanceAddressableAAPlacesItsZombie()
        {
            using var player = new Player();
            string output = PlayArea19(player, "wait 0.1", "scene");
            Assert.Contains("Loaded: Zombi (UnityEngine.GameObject)", output);
            Assert.Contains("Loaded: ZombiVellalio (UnityEngine.GameObject)", output);
            // The leading newline and lack of indent put ZombiMonitor(Clone) at the root, with
            // ZombiMonitorHand as its child.
            Assert.Contains("\nZombiMonitor(Clone)\n  ZombiMonitorHand", After(output, "scene"));
        }
    }
}
