// Scene 2: Play in the home scene, a save with a few installed arrows, rings Silver 4, Gold 6,
// Rubby 8, Main 10 points; 25 required.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using static Tests.Player;

namespace Tests
{
    public class PracticeTests
    {
        /// <summary>Installed arrows test0, test1 … (configured), Practice finished up to finished, a score for the next level.</summary>
        static Player Prepared(int[] installed, int? finished = null, int savedScore = 0)
        {
            // Each prepared player starts once to create its profile and then edits it; EditSave
            // drops the cloud file, so the level start loads exactly this save.
            var player = new Player();
            player.Play("wait 4");
            player.EditSave(save =>
            {
                // Installed counts go to arrows 0, 1 and onward in order, and every one of them is
                // configured, so new[] { 1, 2 } gives test0 one arrow and test1 two.
                for (int i = 0; i < installed.Length; i++)
                    save["PlayersArrowCount"][i]["InstalledCount"] = installed[i];
                save["ConfiguredArrow"] = new JArray(installed.Select((_, i) => "test" + i));
                // A null finished leaves no Practice level finished, so Start plays level 0;
                // finished: 0 makes it level 1.
                save["FinishedLevels"]["Sessionwise"][0]["LevelNo"] = finished;
                // The saved score belongs to the level after the last finished one, with one star,
                // so it needs finished to be set.
                if (savedScore > 0)
                    save["ScoreInfo"][0]["SessionWiseScore"] = new JArray(Score((int)finished + 1, savedScore, 1));
            });
            return player;
        }

        /// <summary>
        /// Waits for home, presses Play to start the latest level, and clicks the level message
        /// away once it has appeared.
        /// </summary>
        static readonly string[] Start = { "wait 6", "click ConfigPlayButton", "wait 1.5", "click LevelMessage" };
        /// <summary>
        /// Pressing, holding 0.6 s and dragging 10 to the right loads an arrow, which is taken from
        /// the installed count.
        /// </summary>
        static readonly string[] Load = { "touch down", "touch hold 0.6", "touch move 10 0" };

        /// <summary>
        /// Each shot loads and releases, forces the flying arrow into the named ring after 0.1 s,
        /// then leaves a second for scoring.
        /// </summary>
        static IEnumerable<string> Shots(params string[] rings) =>
            rings.SelectMany(ring => Load.Concat(new[] { "touch up", "wait 0.1", "hit " + ring, "wait 1" }));

        /// <summary>
        /// Every run begins with Start, and the parts are joined in order into one command list.
        /// </summary>
        static string Play(Player player, params IEnumerable<string>[] parts) => player.Play(Start.Concat(parts.SelectMany(p => p)).ToArray());

        [Fact]
        public void TheLayoutIsBuiltFromTheLevelsJson()
        {
            using var player = Prepared(new[] { 3 });
            string output = Play(player, new[] { "show SignBoard(Clone)", "show Archer(Clone)", "scene" });
            Assert.Contains("BoardText: \"Practice 1\"", After(output, "show SignBoard"));
            foreach (string node in new[] { "MainArcher", "Target(Clone)", "Ring_Main", "WallWithDoor(Clone)" })
                Assert.Contains(node, After(output, "scene"));
            // The archer reply has no scale line, the form a fully shown object takes in these
            // replies.
            Assert.DoesNotContain("scale", After(output, "show Archer"));
        }

        [Fact]
        public void HoldingLoadsTheJoystickTurnsAndReleaseShoots()
        {
            using var player = Prepared(new[] { 3 });
            string output = Play(player, new[] { "touch down", "touch hold 0.6", "joystick 1 0", "touch move 10 0",
                "wait 1", "show ArrowButtons", "show ArcherModel(Clone)", "touch up", "wait 0.5", "show ArrowCamera", "show Arrow" });
            // Loading already took one of the 3 installed arrows before the release.
            Assert.Contains("Installed: \"2\"", After(output, "show ArrowButtons"));
            // Joystick 1 0 turns the archer model to 60 degrees about the vertical axis.
            Assert.Contains("rotation: 0 60 0", After(output, "show ArcherModel"));
            Assert.Contains("Play shoot", After(output, "touch up"));
            // After release the arrow camera is shown, turned by 36.19 degrees.
            Assert.Contains("ArrowCamera: shown\n  rotation: 0 36.19 0", After(output, "show ArrowCamera"));
            Assert.Contains("position: 25.98 -1.28 15", After(output, "show Arrow\n")); // 0.5 s at 60 along the turn, falling
        }

        [Fact]
        public void ARingScoresAndHoldsTheArrowAMissScoresNothingAndTheTargetMoves()
        {
            using var player = Prepared(new[] { 3 }, finished: 0);
            string output = Play(player, new[] { "show Target(Clone)", "wait 1", "show Target(Clone)" },
                Shots("Ring_Gold"), new[] { "scene" }, Shots("Door"), new[] { "show ScoreBoard", "state" });
            // The first two position lines come from the two target showings, one second apart.
            string[] positions = output.Split('\n').Where(l => l.StartsWith("  position:")).Take(2).ToArray();
            Assert.NotEqual(positions[0], positions[1]);
            // The arrow that hit Ring_Gold is nested under that ring together with a shot mark.
            Assert.Contains("Ring_Gold\n      Arrow\n        ArrowTip\n      ShotMark(Clone)", After(output, "scene"));
            Assert.Contains("DosentHaveClip: Door", After(output, "hit Door"));
            // Gold is worth 6 and the door shot scores nothing, so the board and the coins both
            // read 6.
            Assert.Contains("Points: \"6\"", After(output, "show ScoreBoard"));
            Assert.Contains("coins: 6 ", After(output, "state"));
        }

        [Fact]
        public void AnEmptyBagWarnsSwitchesTypeAndTheWarningRefillsByVideo()
        {
            // test0 has one arrow and test1 two, so the first shot empties test0's bag and the
            // game switches to test1.
            using var player = Prepared(new[] { 1, 2 });
            string output = Play(player, Shots("Ring_Gold", "Door"), Load, new[] { "touch up", "wait 1", "show ArrowButtons",
                "click WarningButton", "click EarnByVideoButton", "wait 1", "show Canvas" }, Shots(Enumerable.Repeat("Door", 12).ToArray()),
                Load, new[] { "wait 2", "click RefillButton", "click EarnByVideoButton", "wait 1", "show ArrowButtons" });
            // [^>]* keeps both matches inside one reply, since every echo begins with ">"; here
            // the first button reads 0 and the second 1.
            Assert.Matches("Installed: \"0\"[^>]*Installed: \"1\"", Reply(output, "show ArrowButtons"));
            Assert.Contains("rewarded video watched", Reply(output, "click EarnByVideoButton"));
            // The warning's video refill gives the emptied type 10 installed arrows.
            Assert.Matches("Installed: \"10\"[^>]*Installed: \"1\"", After(output, "show Canvas"));
            // The level-end Refill fills every arrow, whatever the warning refill left on the window.
            Assert.Matches("Installed: \"10\"[^>]*Installed: \"10\"", After(output, "show ArrowButtons"));
        }

        /// <summary>
        /// Worked sums from the ring values: 10 + 10 + 10 = 30 gives three stars, 8 + 8 + 6 = 22
        /// gives two, and 6 + 6 + 6 = 18 gives one; each first win also gives 100 XP.
        /// </summary>
        [Theory]
        [InlineData("Ring_Main Ring_Main Ring_Main", 30, 3)]
        [InlineData("Ring_Rubby Ring_Rubby Ring_Gold", 22, 2)]
        [InlineData("Ring_Gold Ring_Gold Ring_Gold", 18, 1)]
        public void WithStarsTheLevelIsWonAndSaved(string rings, int score, int stars)
        {
            using var player = Prepared(new[] { 3 });
            // The extra load after three shots finds the bag empty, and two seconds later the
            // level is judged.
            string output = Play(player, Shots(rings.Split(' ')), Load, new[] { "wait 2", "show LevelEnd", "show Star" + stars, "state" });
            Assert.Contains("SucessfulText", After(output, "show LevelEnd"));
            Assert.Contains("sprite: StarLit", After(output, "show Star"));
            string state = After(output, "state");
            Assert.Contains($"coins: {score} xp: 100 ", state);
            Assert.Contains($"scores: Practice 0: {score} ({stars} stars)", state);
            Assert.Contains("finished: Practice 0,", state);
            Assert.Contains("statistics: shots 3 on aim 3", state);
            // The score must reach the local save and the cloud record alike.
            foreach (JToken record in new[] { player.Save(), player.Record() })
                Assert.Equal(score, (int)record["ScoreInfo"][0]["SessionWiseScore"][0]["score"]);
        }

        [Fact]
        public void WinningTheLastPracticeLevelFinishesTheSession()
        {
            // finished: 7 makes the level played Practice 8, whose win finishes the Practice
            // session and opens Area_19.
            using var player = Prepared(new[] { 3 }, finished: 7);
            string output = Play(player, Shots("Ring_Main", "Ring_Main", "Ring_Main"), Load, new[] { "wait 2", "show LevelEnd", "state" });
            Assert.Contains("SessionFinishedText", After(output, "show LevelEnd"));
            Assert.Contains("sessions: Practice, Area_19", After(output, "state"));
        }

        /// <summary>The arrow loaded as the last bag empties still flies, but scores nothing once the level is judged.</summary>
        static readonly string[] LastArrow = { "touch up", "wait 0.1", "hit Ring_Main", "wait 1", "show ScoreBoard" };

        [Fact]
        public void WithoutAStarRefillGivesArrowsAndTheLevelGoesOnToBeJudgedAgain()
        {
            using var player = Prepared(new[] { 3 });
            // Three Silver hits make 12 points and no star, so the level ends out of arrows. The
            // video refill reopens it, and ten Main hits add 100, for 112 and three stars.
            string output = Play(player, Shots("Ring_Silver", "Ring_Silver", "Ring_Silver"), Load, new[] { "wait 2", "show LevelEnd" }, LastArrow,
                new[] { "click RefillButton", "click EarnByVideoButton", "wait 1", "show ArrowButtons", "show LevelEnd", "state" },
                Shots(Enumerable.Repeat("Ring_Main", 10).ToArray()), Load, new[] { "wait 2", "show LevelEnd" }, LastArrow, new[] { "state" });
            Assert.Matches("OutOfArrowText[^>]*RefillButtonLabel: \"Refill\" font", Reply(output, "show LevelEnd"));
            // The last arrow's Main hit lands after the judgement and leaves the board at 12; the
            // second LastArrow likewise leaves 112.
            Assert.Contains("Points: \"12\"", Reply(output, "show ScoreBoard"));
            Assert.Contains("Installed: \"10\"", Reply(output, "show ArrowButtons"));
            // The refill closes the window and saves no score yet, as the empty scores line shows.
            Assert.Contains("scale: 0", Reply(output, "show LevelEnd", 1));
            Assert.Contains("scores: \n", Reply(output, "state"));
            string won = Reply(output, "show LevelEnd", 2);
            Assert.Contains("SucessfulText", won);
            Assert.DoesNotContain("OutOfArrowText", won);
            Assert.Contains("Points: \"112\"", After(output, "show ScoreBoard"));
            Assert.Contains("coins: 112 ", After(output, "state"));
            Assert.Contains("scores: Practice 0: 112 (3 stars)", After(output, "state"));
        }

        /// <summary>
        /// With 20 saved for Practice 1, three Main hits make 30, which replaces it and gives 20
        /// XP; three Gold hits make 18, which keeps 20 and gives no XP.
        /// </summary>
        [Theory]
        [InlineData("Ring_Main", 30, 20)]
        [InlineData("Ring_Gold", 20, 0)]
        public void AReplayScoresOnlyWhenBetter(string ring, int kept, int xp)
        {
            using var player = Prepared(new[] { 3 }, finished: 0, savedScore: 20);
            string state = After(Play(player, Shots(ring, ring, ring), Load, new[] { "wait 2", "state" }), "state");
            Assert.Contains($"xp: {xp} ", state);
            Assert.Contains($"scores: Practice 1: {kept} ", state);
        }

        [Fact]
        public void NextReplayAndHomeLeaveTheLevel()
        {
            using var player = Prepared(new[] { 3 });
            // Next moves to the following level, Replay reloads it and Home returns to the home
            // scene; the last two are reached through the pause window.
            string output = Play(player, Shots("Ring_Main", "Ring_Main", "Ring_Main"), Load, new[] { "wait 2", "click NextButton",
                "wait 1.5", "show SignBoard(Clone)", "click PauseButton", "wait 1", "click ReplayButton", "wait 1.5", "show SignBoard(Clone)",
                "click PauseButton", "wait 1", "click HomeButton", "wait 1", "scene" });
            Assert.Contains("Practice 2", After(output, "click NextButton"));
            Assert.Contains("Practice 2", After(output, "click ReplayButton"));
            Assert.Contains("HomeScreen", After(output, "click HomeButton"));
        }

        [Fact]
        public void PauseOpensTheWindowWithResumeAndResumeClosesIt()
        {
            using var player = Prepared(new[] { 3 });
            string output = Play(player, new[] { "click NextButton", "click PauseButton", "wait 1", "show LevelEnd", "click ResumeButton", "wait 1", "show LevelEnd" });
            Assert.Contains("NextButton is not interactable", Reply(output, "click NextButton")); // LevelEnd is zoomed out
            // The lookahead forbids a scale line between PauseText and the Resume label, so the
            // pause window is open and offers Resume.
            Assert.Matches("PauseText(?![^>]*scale)[^>]*ResumeButtonLabel: \"Resume\" font", After(output, "click PauseButton"));
            // Resume scales the window back to 0.
            Assert.Contains("scale: 0", After(output, "click ResumeButton"));
        }

        [Fact]
        public void TheMessageOpensTheDoorAndTheDragDemoRunsUntilTheFirstLoad()
        {
            using var player = Prepared(new[] { 3 });
            // Start runs without its last step, so the message can be read before it is clicked;
            // the door is checked 2.5 s after the click.
            string output = player.Play(Start.Take(3).Concat(new[] { "show LevelMessage", "click LevelMessage", "wait 2.5", "show Door", "show Pointer" })
                .Concat(Load).Concat(new[] { "wait 1.5", "show Finger", "state" }).ToArray());
            Assert.Contains("Hold the screen", After(output, "show LevelMessage"));
            Assert.Contains("rotation: 0 250 0", After(output, "show Door"));
            // The drag demo's pointer is shown with a screen position until the first load, and
            // the finger object is never created.
            Assert.Contains("Pointer: shown\n  at: ", After(output, "show Pointer"));
            Assert.Contains("no object Finger", output);
            // Seeing the demo is recorded both in the state and in the save file.
            Assert.Contains("practice tutorial seen: True", After(output, "state"));
            Assert.Contains("\"PracticeTutorial\":true", File.ReadAllText(player.SaveFile));
        }
    }
}
