/*
 * Drives the home scene's first-start intro, nickname prompt, score board, statistics window, quit
 * dialog, settings sliders and language switch through Player. Each test checks the echoed
 * replies, the state dump and the saved files. Label pulls a quoted text value out of a reply so
 * that tests can compare exact strings. Several tests run a second start on the same folder to
 * check what the first one saved, such as the played intro or the nickname.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Xunit;
using static Tests.Player;

namespace Tests
{
    public class HomeTests
    {
        /// <summary>
        /// Matches a two-space-indented label: "text" line and returns the quoted text; the greedy
        /// group runs to the last quote on that line, and a missing label gives an empty string
        /// rather than an error.
        /// </summary>
        static string Label(string reply, string label) =>
            Regex.Match(reply, "  " + label + ": \"(.*)\"").Groups[1].Value;

        [Fact]
        public void IntroTypesBothParagraphsThenContinuePlaysTheVideoAndRevealsHome()
        {
            using var player = new Player();
            // Thirty-five seconds lets the intro type both paragraphs before the tap; "load 1"
            // then reloads scene 1, the home scene, within the same run.
            string output = player.Play("wait 35", "show IntroText", "show ContinueCanvas", "show HomeScreen",
                "click IntroText", "show IntroText", "click ContinueButton", "wait 5", "show HomeScreen", "state",
                "load 1", "wait 3", "show HomeScreen");
            // The video waits paused at 0.34 s while the text is typed, and Continue resumes it
            // from that point.
            Assert.Contains("VideoPlayer: pause at 0.34s", output);
            string typed = Label(Reply(output, "show IntroText"), "IntroText");
            // The tap shows the whole paragraph: typing had already reached its last character.
            Assert.Equal(Label(Reply(output, "show IntroText", 1), "IntroText"), typed);
            // Until Continue is pressed, the continue canvas is visible and the home screen is
            // fully transparent.
            Assert.Contains("alpha: 1", Reply(output, "show ContinueCanvas"));
            Assert.Contains("alpha: 0", Reply(output, "show HomeScreen"));
            Assert.Contains("VideoPlayer: play Intro at 0.34s", Reply(output, "click ContinueButton"));
            Assert.Contains("VideoPlayer: end of Intro", Reply(output, "wait 5"));
            Assert.Contains("alpha: 1", Reply(output, "show HomeScreen", 1));
            Assert.Contains("video played: True", Reply(output, "state"));
            // The next start of the home scene skips the intro.
            Assert.DoesNotContain("VideoPlayer: play", Reply(output, "wait 3", -1));
            Assert.Contains("alpha: 1", Reply(output, "show HomeScreen", 2));
        }

        [Fact]
        public void TapsShowEachParagraphWholeAndSkipEndsTheIntro()
        {
            using var player = new Player();
            // Eight seconds stops partway through the first paragraph, and the Continue click
            // comes too early.
            string output = player.Play("wait 8", "click ContinueButton", "show IntroText", "click IntroText", "show IntroText",
                "click IntroText", "show IntroText", "wait 1", "show ContinueCanvas", "click SkipButton", "wait 1", "show HomeScreen", "state");
            string typing = Label(Reply(output, "show IntroText"), "IntroText");
            string first = Label(Reply(output, "show IntroText", 1), "IntroText");
            string second = Label(Reply(output, "show IntroText", 2), "IntroText");
            Assert.Contains("ContinueButton is not interactable", Reply(output, "click ContinueButton")); // its canvas is faded out
            Assert.NotEmpty(typing);
            // The first tap completes the paragraph being typed, so the partial text is a proper
            // prefix of the full one; the second tap moves on to the other paragraph.
            Assert.StartsWith(typing, first);
            Assert.NotEqual(typing, first);
            Assert.NotEqual(first, second);
            // Skip reveals the home screen and records the video as played, as the full run does.
            Assert.Contains("alpha: 1", Reply(output, "show ContinueCanvas"));
            Assert.Contains("alpha: 1", Reply(output, "show HomeScreen"));
            Assert.Contains("video played: True", Reply(output, "state"));
        }

        [Fact]
        public void NicknameIsRequiredThenSavedAndThePromptIsGoneNextStart()
        {
            using var player = new Player();
            // Saving with an empty field is refused: the button keeps the highlighted sprite and
            // the state shows an empty name. Escape and Yes at the end save and quit.
            string output = player.Play("wait 5", "show NickNamePrompt", "click SaveButton", "show SaveButton", "wait 1", "state",
                "type NickNameField Robin", "click SaveButton", "wait 1", "show NickNamePrompt", "key escape", "click YesButton");
            Assert.DoesNotContain("scale:", Reply(output, "show NickNamePrompt")); // zoomed in on start
            Assert.Contains("sprite: MainButton_Heilighted", Reply(output, "show SaveButton"));
            Assert.Contains("name: \n", Reply(output, "state"));
            // After a valid name the prompt is scaled to 0.
            Assert.Contains("scale: 0", Reply(output, "show NickNamePrompt", 1));
            // The next start reads the name saved on quit, so the prompt is not created.
            output = player.Play("wait 5", "show NickNamePrompt", "state");
            Assert.Contains("no object NickNamePrompt", output);
            Assert.Contains("name: Robin", output);
        }

        [Fact]
        public void ScoreBoardFollowsTheScoreAndStatisticsShowTheSavedCounts()
        {
            using var player = new Player();
            player.Play("wait 4");
            // Merge overwrites only these fields of the saved profile and leaves the rest, such as
            // the bull's-eye count, as saved.
            player.EditSave(save => save.Merge(JObject.FromObject(new
            {
                ScoreVO = new { TotalCoins = 250, GoldCoins = 3, Rubby = 2, ExperiencePoints = 40 },
                StatisticData = new { TatalShotsTaken = 7, ShotsOnAim = 5, ShotsMissed = 2 },
            })));
            string output = player.Play("wait 8", "click SkipButton", "wait 1", "show ScoreBoard", "click StatisticsButton", "wait 1", "show StatisticsWindow",
                "click BlackSmithButton", "click Option_test1", "click BuyButton", "wait 4", "show ScoreBoard");
            string board = Reply(output, "show ScoreBoard");
            // Values and labels are compared pairwise in order: Coins 250, XP 40, Gold 3, Rubies
            // 2.
            Assert.Equal(new[] { "250", "40", "3", "2" }, new[] { "Coins", "XP", "Gold", "Rubies" }.Select(l => Label(board, l)));
            // A buy of test1 (price 120) changes the score: the board follows.
            Assert.Equal("130", Label(Reply(output, "show ScoreBoard", 1), "Coins"));
            string stats = Reply(output, "show StatisticsWindow");
            // BullsEye reads 0 because the merge left it alone; the missing "at:" line shows the
            // window is open, as in the coin store test.
            Assert.Equal(new[] { "7", "5", "0", "2" }, new[] { "Shots", "OnAim", "BullsEye", "Missed" }.Select(l => Label(stats, l)));
            Assert.DoesNotContain("at:", stats);
        }

        [Fact]
        public void EscapeOpensTheQuitDialogNoClosesItYesSavesAndQuits()
        {
            // The nickname is kept in memory until something saves.
            using var player = new Player();
            // Escape opens the dialog; a second escape while it is open prints no ESC; No closes
            // it; the last escape and Yes quit.
            string output = player.Play("wait 5", "type NickNameField Robin", "click SaveButton", "key escape", "wait 1", "show QuitDialog",
                "key escape", "click NoButton", "wait 1", "show QuitDialog", "key escape", "click YesButton", "state");
            Assert.Contains("True ESC", Reply(output, "key escape"));
            Assert.DoesNotContain("scale", Reply(output, "show QuitDialog"));
            Assert.DoesNotContain("ESC", Reply(output, "key escape", 1));
            Assert.Contains("scale: 0", Reply(output, "show QuitDialog", 1));
            Assert.Contains("True ESC", Reply(output, "key escape", 2));
            Assert.Contains("DataSaved", Reply(output, "click YesButton"));
            // Yes quits, so the state command after it is never echoed.
            Assert.DoesNotContain("> state", output);
            // The nickname typed earlier reaches both the local save and the cloud record through
            // the save done on quit.
            Assert.Equal("Robin", (string)player.Save()["NikName"]);
            Assert.Equal("Robin", (string)player.Record()["NikName"]);
        }

        [Fact]
        public void SlidersSetTheMixersAndTheCoinStoreOpens()
        {
            using var player = new Player();
            // Slider values reach the mixers as typed, here -20 and -35.
            string output = player.Play("wait 5", "click SkipButton", "wait 1", "click SettingsButton", "type MusicSlider -20", "type EffectsSlider -35",
                "show CoinStore", "click CoinStoreButton", "wait 1", "show CoinStore");
            Assert.Contains("AudioMixer Music: MusicVolume = -20", output);
            Assert.Contains("AudioMixer Effects: FxVolume = -35", output);
            // The store reply has an "at:" line before the button is clicked and none once the
            // store is open.
            Assert.Contains("at: ", Reply(output, "show CoinStore"));
            Assert.DoesNotContain("at: ", Reply(output, "show CoinStore", 1));
        }

        [Fact]
        public void LanguageButtonSwitchesTheTexts()
        {
            using var player = new Player();
            string output = player.Play("wait 5", "click SkipButton", "wait 1", "click SettingsButton", "show SettingsWindow", "click FrenchButton",
                "show SettingsWindow", "show QuitDialog", "state");
            // The same label is read before and after the switch, and the quit dialog's Yes label
            // and the state show the new language too.
            Assert.Equal("Music", Label(Reply(output, "show SettingsWindow"), "MusicSliderLabel"));
            Assert.Equal("Musique", Label(Reply(output, "show SettingsWindow", 1), "MusicSliderLabel"));
            Assert.Equal("Oui", Label(Reply(output, "show QuitDialog"), "YesButtonLabel"));
            Assert.Contains("language: French", Reply(output, "state"));
        }
    }
}
