// Scene 0: the anonymous first start, the returning player's merge, email accounts, the archer
// name sign-in and the language.
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using static Tests.Player;

namespace Tests
{
    public class LoadingTests
    {
        [Fact]
        public void FirstStartSignsInWritesTheDefaultProfileAndLoadsHomeThreeSecondsLater()
        {
            using var player = new Player();
            // State is dumped half a second in; the first scene dump, at 2.5 s, still shows the
            // login screen, and the second, at 3.5 s, shows home.
            string output = player.Play("wait 0.5", "state", "wait 2", "scene", "wait 1", "scene");

            // After with its default index reads from the last state echo to the end of the
            // output.
            string state = After(output, "state");
            Assert.Contains("arrows: test0 20 (installed 0), test1 0", state);
            Assert.Contains("bows: Bow0 unlocked, Bow1 locked, Bow2 locked", state);
            Assert.Contains("playing: Practice 0", state);
            Assert.Contains("finished: Practice -, Area_19 -, Area_56 -, Area_99 -", state);
            Assert.Contains("sessions: Practice", state);
            // The last scene echo splits the output: the login panel appears only before it and
            // the home scene's Managers only after it.
            int home = output.LastIndexOf("> scene");
            Assert.Contains("LoginPanel", output.Substring(0, home));
            Assert.DoesNotContain("LoginPanel", output.Substring(home));
            Assert.Contains("Managers", output.Substring(home));
            // The default profile must match in both the local save and the signed-in cloud
            // record.
            foreach (JToken record in new[] { player.Save(), player.Record() })
            {
                Assert.Equal(20, (int)record["PlayersArrowCount"].First(a => (string)a["AssetName"] == "test0")["PurchasedCount"]);
                Assert.False((bool)record["PlayersBowCount"].First(b => (string)b["AssetName"] == "Bow0")["Locked"]);
                Assert.Equal(0, (int)record["PlayingLevel"]["LevelNo"]);
            }
        }

        [Fact]
        public void ReturningPlayerTakesTheRecordWithMoreShotsAndTheCloudOnATie()
        {
            using var player = new Player();
            player.Play("wait 1");
            // This is the cloud user of the first start; the merges below must keep the same user.
            string uid = (string)player.Cloud()["currentUser"];

            // keepCloud leaves the cloud record in place, so the start has to choose between the
            // two; 50 shots outnumber the cloud record's count, so the local 777 coins are kept.
            player.EditSave(save => { save["StatisticData"]["TatalShotsTaken"] = 50; save["ScoreVO"]["TotalCoins"] = 777; }, keepCloud: true);
            string localWins = player.Play("wait 0.5", "state");
            Assert.Equal(uid, (string)player.Cloud()["currentUser"]);
            Assert.Contains("coins: 777", After(localWins, "state"));
            Assert.Contains("statistics: shots 50", After(localWins, "state"));

            // With shots back at 0 the local record no longer has more shots, so the cloud's coin
            // count of 0 replaces 555 and is written back to the save file.
            player.EditSave(save => { save["StatisticData"]["TatalShotsTaken"] = 0; save["ScoreVO"]["TotalCoins"] = 555; }, keepCloud: true);
            string cloudWins = player.Play("wait 0.5", "state");
            Assert.Contains("coins: 0", After(cloudWins, "state"));
            Assert.Contains("\"TotalCoins\":0", File.ReadAllText(player.SaveFile));
        }

        [Fact]
        public void ReturningPlayerWithABrokenSaveFileTakesTheCloudRecord()
        {
            using var player = new Player();
            player.Play("wait 1");
            // A cut-off JSON text cannot be parsed, so the start falls back to the cloud's default
            // record.
            File.WriteAllText(player.SaveFile, "{\"NikName\":\"Rob");

            string state = After(player.Play("wait 0.5", "state"), "state");
            Assert.Contains("arrows: test0 20", state);
            Assert.Contains("bows: Bow0 unlocked", state);
        }

        [Fact]
        public void EmailAccountRegistersThenSignsInOnlyWithTheRightPassword()
        {
            using var player = new Player();
            // Registers, tries a wrong password, then signs in with the right one, waiting half a
            // second after each request.
            string output = player.Play("wait 0.5",
                "type EmailField robin@archery.example", "type PasswordField longbow1", "click RegisterButton", "wait 0.5",
                "type PasswordField wrongbow", "click SignInButton", "wait 0.5",
                "type PasswordField longbow1", "click SignInButton", "wait 0.5");

            JObject cloud = player.Cloud();
            // The account's uid is found by its email; Single fails unless exactly one account
            // carries that email.
            string uid = ((JObject)cloud["accounts"]).Properties().Single(a => (string)a.Value["email"] == "robin@archery.example").Name;
            Assert.Equal(20, (int)cloud["database"]["users"][uid]["PlayersArrowCount"][0]["PurchasedCount"]);
            Assert.Equal("robin@archery.example", (string)cloud["database"]["users"][uid]["eMailId"]);
            Assert.Contains("CreateUserWithEmailAndPasswordAsync encountered an error", output);
            // The "Here" line with the uid must be printed exactly once in the run; Single fails
            // on zero or several such lines.
            Assert.Single(output.Split('\n'), line => line.StartsWith("Here" + uid));
            Assert.Contains("Dspatched", output);

            // The next start restores the account and plays its default profile.
            string next = player.Play("wait 5", "state");
            Assert.DoesNotContain("Exception", next);
            Assert.Contains("bows: Bow0 unlocked", After(next, "state"));
        }

        [Fact]
        public void AnonymousLoginNeedsANameAndSignsInWithIt()
        {
            using var player = new Player();
            // The first click comes before a name is typed and must be refused with one
            // ArcherNameRqquired line; the second click signs in with the name.
            string output = player.Play("wait 0.5", "click AnonymousButton", "type ArcherNameField Robin", "click AnonymousButton", "wait 2");
            Assert.Single(output.Split('\n'), line => line.Trim() == "ArcherNameRqquired");
            Assert.Equal("Robin", (string)player.Record()["NikName"]);

            // The next start plays the anonymous account with the chosen name and the default
            // stock.
            string state = After(player.Play("wait 0.5", "state"), "state");
            Assert.Contains("name: Robin", state);
            Assert.Contains("arrows: test0 20", state);
            Assert.Contains("bows: Bow0 unlocked", state);
        }

        [Theory]
        [InlineData("zh_CN.UTF-8", "\"开始\" font Chinese", "China")]
        [InlineData("de_DE.UTF-8", "\"Play\" font Latin", "English")]
        public void TheSystemLanguagePicksTheWordsAndFont(string lang, string label, string language)
        {
            using var player = new Player();
            // Only LANG differs between the cases: a Chinese locale picks the Chinese words and
            // font, while the German one falls back to English with the Latin font.
            string output = player.PlayIn(lang, "show AnonymousButton", "state");
            Assert.Contains("AnonymousButtonLabel: " + label, output);
            Assert.Contains("language: " + language, output);
        }
    }
}
