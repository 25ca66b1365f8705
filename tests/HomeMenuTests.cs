/*
 * Drives the home scene's menus by starting the game through Player, feeding it command lines and
 * searching the printed replies. Each reply is found by its echoed command and how often that
 * command came before. Most tests use two starts on one data folder. The first start runs on a
 * fresh profile. EditSave then changes the local save and deletes the cloud file, so the second
 * start loads the edited save. Finished writes the Practice progress these edits need, so level
 * locks, stars and the level Play picks can be checked against known numbers.
 */
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using static Tests.Player;

namespace Tests
{
    /// <summary>Scene 1's menus: tutorial, level select, blacksmith, bow configuration, starting a level.</summary>
    public class HomeMenuTests
    {
        /// <summary>Practice levels 0…last finished, each with the given stars.</summary>
        static void Finished(JObject save, params int[] stars)
        {
            // The last finished level is the index of the last star count: Finished(save, 3, 1)
            // writes LevelNo 1, so levels 0 and 1 count as finished.
            save["FinishedLevels"]["Sessionwise"][0]["LevelNo"] = stars.Length - 1;
            // Replaces the whole score list with one entry per level, worth ten points a star; for
            // 3, 1 that is level 0 with 30 points and 3 stars and level 1 with 10 points and 1
            // star.
            save["ScoreInfo"][0]["SessionWiseScore"] = new JArray(stars.Select((star, i) => Score(i, star * 10, star)));
        }

        [Fact]
        public void TheTutorialLeadsFromChallengesToPlayOnceAndIsGoneAfterARestart()
        {
            using var player = new Player();
            // Each step names the button to click and the mask expected after it: "Level_0
            // MainArrowBT" clicks Level_0 and then expects Mask_MainArrowBT to be shown.
            string[] steps =
            {
                "ChalangesButton LevelsScroll", "Session_Practice LevelsScroll", "Level_0 MainArrowBT", "ArrowsTab OptionsScroll",
                "Option_test0 MainBowBT", "BowsTab OptionsScroll", "Option_Bow1 BuyBT", "BuyButton BlackSmithPLayBT",
                "PlayButton BowOptionBT", "BowConfigButton UnlockedBowsBT", "BowSelect_Bow0 ArrowOptionBT", "ConfigSlot_0 RefillBT",
                "RefillButton PlayBT",
            };
            // The challenges mask is checked twice before the steps: at five seconds while the
            // nickname prompt is up, and again after the nickname is saved and the intro skipped.
            string output = player.Play(new[] { "wait 5", "show Mask_ChalaneBT", "type NickNameField Robin", "click SaveButton", "click SkipButton", "wait 4", "show Mask_ChalaneBT" }
                .Concat(steps.SelectMany(step => new[] { "click " + step.Split(' ')[0], "wait 1", "show Mask_" + step.Split(' ')[1] }))
                .Append("click ConfigPlayButton").ToArray());
            Assert.Contains("Mask_ChalaneBT: hidden", Reply(output, "show Mask_ChalaneBT"));
            Assert.Contains("Mask_ChalaneBT: shown", Reply(output, "show Mask_ChalaneBT", 1));
            // The reply index is i + 2 because the two earlier "show Mask_ChalaneBT" echoes also
            // start with "show Mask_"; step 0 therefore reads the third such reply.
            for (int i = 0; i < steps.Length; i++)
                Assert.Contains($"Mask_{steps[i].Split(' ')[1]}: shown", Reply(output, "show Mask_", i + 2));
            Assert.Contains("level_name=Practice_0", Reply(output, "click ConfigPlayButton"));

            // A second start on the same folder shows that the finished tutorial was saved and its
            // object is no longer created.
            string next = player.Play("wait 5", "show Tutorial", "state");
            Assert.Contains("no object Tutorial", next);
            Assert.Contains("tutorial seen: True", next);
        }

        [Fact]
        public void LevelSelectOpensLevelZeroThenTheNextUnfinishedOneWithStars()
        {
            using var player = new Player();
            // On a fresh profile only Level_0 opens; the blacksmith reply has no "at:" line, the
            // same sign the coin store test reads as an opened window.
            string first = player.Play("wait 5", "click ChalangesButton", "click Session_Practice", "click Level_1", "click Level_0", "wait 1", "state", "show BlackSmithScreen");
            Assert.Contains("Level_1 is not interactable", first);
            Assert.DoesNotContain("Level_0 is not interactable", first);
            Assert.DoesNotContain("at:", Reply(first, "show BlackSmithScreen"));

            // Levels 0 and 1 become finished, which makes Level_2 the next unfinished level and
            // leaves Level_3 locked.
            player.EditSave(save => Finished(save, 3, 1));
            string next = player.Play("wait 6", "click ChalangesButton", "click Session_Practice", "show Level_0_Star3", "show Level_1_Star1", "show Level_1_Star2",
                "click Level_3", "click Level_2", "state");
            Assert.Contains("sprite: StarLit", Reply(next, "show Level_0_Star3"));
            Assert.Contains("sprite: StarLit", Reply(next, "show Level_1_Star1"));
            // The anchored pattern asks for the plain Star sprite, which a Contains check would
            // also find inside StarLit; level 1 has one star, so its second star stays unlit.
            Assert.Matches("sprite: Star$", Reply(next, "show Level_1_Star2"));
            Assert.Contains("Level_3 is not interactable", next);
            Assert.Contains("playing: Practice 2", Reply(next, "state"));
        }

        [Fact]
        public void TheBlacksmithChargesForWhatItSellsAndRefusesWhatItCannot()
        {
            using var player = new Player();
            // Opening the blacksmith shows a banner ad and leaving it hides the ad; the Blinck
            // sound marks a refused purchase and ButtonClick an accepted one.
            string first = player.Play("wait 5", "click SkipButton", "wait 1", "click BlackSmithButton", "click BuyButton", "click BowsTab", "show BowList", "click Option_Bow0", "click BuyButton",
                "click BlackSmithBack");
            Assert.Contains("AdManager: banner shown", Reply(first, "click BlackSmithButton"));
            Assert.Contains("Blinck", Reply(first, "click BuyButton")); // nothing picked
            Assert.Contains("Blinck", Reply(first, "click BuyButton", 1)); // Bow0 (price 0) is already bought
            Assert.Contains("Name: \"Bow2\"", Reply(first, "show BowList"));
            Assert.Contains("AdManager: banner hidden", Reply(first, "click BlackSmithBack"));

            // 520 coins: test1 for 120, then Bow1 for exactly the 400 left; test2 (250) is too dear.
            player.EditSave(save => save["ScoreVO"]["TotalCoins"] = 520);
            string next = player.Play("wait 5", "click BlackSmithButton", "click Option_test1", "click BuyButton", "click Option_Bow1", "click BuyButton",
                "click Option_test2", "click BuyButton", "wait 2", "state", "show ArrowList");
            Assert.Contains("ButtonClick", Reply(next, "click BuyButton"));
            Assert.Contains("ButtonClick", Reply(next, "click BuyButton", 1));
            Assert.Contains("Blinck", Reply(next, "click BuyButton", 2));
            string state = Reply(next, "state");
            Assert.Contains("coins: 0 ", state);
            // One test1 purchase adds 10 arrows to stock with none installed, and the refused
            // test2 stays at 0.
            Assert.Contains("test1 10 (installed 0), test2 0", state);
            Assert.Contains("Bow1 unlocked", state);
            // Count must start the line right after test1's Name line, because . stops at a line
            // end and only \s+ crosses it.
            Assert.Matches("Name: \"test1\".*\\s+Count: \"10\"", Reply(next, "show ArrowList"));
        }

        [Fact]
        public void TheConfigurationFillsTheChosenBowsSlotsFromStock()
        {
            using var player = new Player();
            player.Play("wait 3");
            player.EditSave(save =>
            {
                // Unlocks Bow1 so it can be configured, while Bow2 stays locked.
                save["PlayersBowCount"][1]["Locked"] = false;
                // test0 gets 3 arrows of stock and test1 gets 9, each with 4 already installed, so
                // the refills below run into both an emptied stock and a full slot.
                foreach (var (arrow, stock) in new[] { (0, 3), (1, 9) })
                {
                    save["PlayersArrowCount"][arrow]["PurchasedCount"] = stock;
                    save["PlayersArrowCount"][arrow]["InstalledCount"] = 4;
                }
            });
            // The config screen offers only unlocked bows; picking Bow1 gives the two slots, test0
            // and test1, that the first state reports.
            string output = player.Play("wait 5", "click BlackSmithButton", "click PlayButton", "click BowConfigButton", "click BowSelect_Bow2", "click BowSelect_Bow1",
                "wait 1", "state", "click ConfigSlot_0", "click RefillButton", "click ConfigSlot_1", "click RefillButton", "state",
                "click ConfigSlot_0", "click RefillButton", "click ConfigSlot_1", "click RefillButton", "click ConfigBackButton", "wait 2", "show Option_test1");
            Assert.Contains("no object BowSelect_Bow2", output);
            Assert.Contains("configured: Bow1 [test0, test1]", Reply(output, "state"));
            // Traced: slot 0 moves all 3 of test0's stock, giving 4 + 3 = 7 installed and 0 left;
            // slot 1 fills test1 from 4 up to 10, taking 6 of 9 and leaving 3.
            Assert.Contains("arrows: test0 0 (installed 7), test1 3 (installed 10)", Reply(output, "state", 1));
            for (int i = 0; i < 4; i++) // two refills, then an empty stock and a full slot
                Assert.Contains(i < 2 ? "ButtonClick" : "Blinck", Reply(output, "click RefillButton", i));
            // Back in the blacksmith, test1's listing shows the 3 arrows of stock left after the
            // refill.
            Assert.Contains("Count: \"3\"", Reply(output, "show Option_test1"));
        }

        [Fact]
        public void PlayStartsThePickedLevelElseTheLatestToPlay()
        {
            using var player = new Player();
            // A fresh profile plays Practice_0, and the board numbers levels from 1, so it reads
            // Practice 1.
            string first = player.Play("wait 5", "click BlackSmithButton", "click PlayButton", "click ConfigPlayButton", "wait 1", "show BoardText");
            Assert.Contains("Analytics: level_up (level_name=Practice_0)", first);
            Assert.Contains("BoardText: \"Practice 1\"", first);

            // Levels 0 to 3 are finished, so the latest level to play is 4.
            player.EditSave(save => Finished(save, 3, 3, 2, 1));
            string picked = player.Play("wait 6", "click ChalangesButton", "click Session_Practice", "click Level_2", "click ConfigPlayButton", "wait 1", "show BoardText");
            Assert.Contains("level_name=Practice_2", picked);
            Assert.Contains("BoardText: \"Practice 3\"", picked);
            // The picked level is written to the save as the level being played.
            Assert.Contains("\"PlayingLevel\":{\"Session\":0,\"LevelNo\":2}", File.ReadAllText(player.SaveFile));

            // With no level picked, the third start plays level 4, one past the last finished, and
            // not the level 2 saved by the run before.
            string latest = player.Play("wait 5", "click ConfigPlayButton", "wait 1", "show BoardText");
            Assert.Contains("level_name=Practice_4", latest);
            Assert.Contains("BoardText: \"Practice 5\"", latest);
        }
    }
}
