// Jobs 26–28: the level-design scene's export, the TMP validators and the sandbox components.
using System.Diagnostics;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using Xunit;
using static Tests.Player;

namespace Tests
{
    public class ToolsTests
    {
        // The sandbox is entered from the home scene, once the profile (ArcheryData) is loaded.
        static readonly string[] ToSandbox = { "wait 4", "load 5" };

        [Fact]
        public void CreateJsonExportsTheLayoutIntoTheDataFolderAndBuildSceneEnvBuildsItAgain()
        {
            // The scene is loaded twice, so that the second load of scene 4 finds the file that
            // the first load wrote into the data folder.
            using var player = new Player();
            string output = player.Play("load 4", "wait 0.1", "load 4", "wait 0.1", "scene", "show SignBoard(Clone)");
            string file = Path.Combine(player.DataFolder, "Area_59_Design.json");
            // The plain string join puts no separator between folder and name, so this asserts
            // that the export lands inside the folder rather than beside it under a merged name.
            Assert.False(File.Exists(player.DataFolder + "Area_59_Design.json"));
            var level = JsonConvert.DeserializeObject<LevelData>(File.ReadAllText(file));
            Assert.Equal("Area 59 Design", level.LevelName);
            // Order matters here, and objects[1] below relies on the wall being the second entry.
            Assert.Equal(new[] { SceneObjectNames.SignBoard, SceneObjectNames.SimpleWall_2X, SceneObjectNames.GroundBlock_5X },
                level.objects.Select(o => o.Name));
            Assert.Equal(new Vector3(-4, 0, 12), level.objects[1].Position);
            // The third argument is a precision in decimal places, so any y that rounds to 90.000
            // passes.
            Assert.Equal(90, level.objects[1].Rotation.y, 3);
            string scene = Reply(output, "scene");
            // The scene dump indents children by two spaces, so this match needs SignBoard(Clone)
            // to be the first child listed under LayoutPreview.
            Assert.Contains("LayoutPreview\n  SignBoard(Clone)", scene);
            Assert.Contains("GroundBlock_5X(Clone)", scene);
            Assert.DoesNotContain("DesignLight(Clone)", scene);
            // The rebuilt board shows the level name taken from the JSON and sits at its stored
            // position.
            Assert.Contains("BoardText: \"Area 59 Design\"\n  position: 0 0 10", Reply(output, "show SignBoard(Clone)"));
        }

        [Fact]
        public void APieceWithNoPrefabIsSkippedAndTheRestOfTheLayoutIsBuilt()
        {
            using var player = new Player();
            Directory.CreateDirectory(player.DataFolder);
            // The layout is written before play starts, so the load uses this two-piece file
            // instead of exporting its own; OfficeChair comes first and has no prefab.
            File.WriteAllText(Path.Combine(player.DataFolder, "Area_59_Design.json"), JsonConvert.SerializeObject(new LevelData
            {
                LevelName = "Area 59 Design",
                objects = { new SceneObjectData { Name = SceneObjectNames.OfficeChair }, new SceneObjectData { Name = SceneObjectNames.SignBoard } },
            }));
            string output = player.Play("load 4", "wait 0.1", "scene");
            // SignBoard still appears as LayoutPreview's first child, which means the piece
            // without a prefab left no placeholder behind.
            Assert.Contains("LayoutPreview\n  SignBoard(Clone)", Reply(output, "scene"));
            Assert.DoesNotContain("Exception", output);
        }

        [Fact]
        public void ValidatorsTakeDigitsOnlyAndMaskAPhoneNumber()
        {
            var digits = ScriptableObject.CreateInstance<TMP_DigitValidator>();
            string text = "12";
            int caret = 2;
            // The validator returns the accepted character, inserts it at the caret and moves the
            // caret on by one: "12" with the caret at 2 becomes "127" with the caret at 3.
            Assert.Equal('7', digits.Validate(ref text, ref caret, '7'));
            Assert.Equal(3, caret);
            Assert.Equal("127", text);
            // A rejected character returns (char)0, and both text and caret stay unchanged.
            Assert.Equal((char)0, digits.Validate(ref text, ref caret, 'x'));
            Assert.Equal(3, caret);
            Assert.Equal("127", text);

            var phone = ScriptableObject.CreateInstance<TMP_PhoneNumberValidator>();
            text = "";
            caret = 0;
            // The loop ignores return values and checks only the final state: the 'a' is dropped
            // and the ten digits 1234567890 are masked into 14 characters, with the caret at the
            // end.
            foreach (char ch in "12a34567890")
                phone.Validate(ref text, ref caret, ch);
            Assert.Equal("(123) 456-7890", text);
            Assert.Equal(14, caret);
        }

        [Fact]
        public void SandboxComponentsRunTheirAwakeAndStart()
        {
            using var player = new Player();
            // "show Blink" runs twice, one second apart, so the two replies capture the sprite
            // before and after the change.
            string output = player.Play(ToSandbox.Concat(new[] { "show Blink", "wait 1", "show Blink", "show AA", "show MovingCamera" }).ToArray());
            string load = Reply(output, "load 5");
            string[] inOrder = { "Atest2", "Awake", ">>>", "FirstBB", "SecondBB", "FirstCC", "SecondCC", "Really",
                "Atest", "Testing", "Start",
                "\n99\n", "RGBA(0.750, 0.000, 0.250, 1.000)", "(2.00, 0.00, 0.00)???", "(0.00, 1.00, 0.00)DIFF",
                "(3.00, 1.00, 2.00)..", "VAl....True" };
            // Each expected string must start at or after the start of the previous match. This is
            // why "Atest", searched from where "Really" was found, cannot match inside the earlier
            // "Atest2".
            int at = 0;
            foreach (string line in inOrder)
            {
                int found = load.IndexOf(line, at);
                Assert.True(found >= 0, line + " missing in order: " + load);
                at = found;
            }
            Assert.DoesNotContain("Exception", output);
            // The first "show Blink" reply must show the highlighted sprite.
            Assert.Contains("sprite: MainButton_Heilighted", Reply(output, "show Blink"));
            // The trailing newline stops "MainButton" from matching the start of the highlighted
            // sprite's name. The -1 picks the reply to the later "show Blink".
            Assert.Contains("sprite: MainButton\n", Reply(output, "show Blink", -1));
            Assert.Contains("AA: \"Work\"", output);
            // Only the sign of z is pinned: the camera must sit behind the origin.
            Assert.Contains("position: 0 0 -", Reply(output, "show MovingCamera"));
        }

        [Fact]
        public void SandboxTriggersButtonsAndScore()
        {
            using var player = new Player();
            string output = player.Play(ToSandbox.Concat(new[] {
                "wait 0.5", "show Result", "hit Target30", "show ScoreText", "hit Target25", "wait 0.5", "show ScoreText", "show Result",
                "show Ball", "hit Cube (1)", "show Ball",
                "click AddButtonsButton", "click AddButtonsButton", "show ButtonList",
                "click IncreaseButton", "click IncreaseButton", "show Counter",
                "click UpdateScoreButton", "type totalScoreField 500", "type SilverCoinField 30", "type GoldCoinField 7", "type RubbyField 2",
                "click UpdateScoreButton", "state",
                "wait 1", "show SwipeWindow", "click SwipeButton", "wait 0.5", "show SwipeWindow" }).ToArray());
            // Target30 alone gives 30, and adding Target25 gives the 55 checked in the later
            // reply.
            Assert.Contains("ScoreText: \"30\"", Reply(output, "show ScoreText"));
            Assert.Contains("ScoreText: \"55\"", Reply(output, "show ScoreText", -1));
            Assert.Contains("scale: 0", Reply(output, "show Result"));
            Assert.DoesNotContain("scale:", Reply(output, "show Result", -1));
            // Before Cube (1) is hit the ball is at rest and unconstrained. After the hit its
            // rotation is frozen.
            Assert.Contains("velocity 0 constraints None", Reply(output, "show Ball"));
            Assert.Contains("constraints FreezeRotation", Reply(output, "show Ball", -1));
            // Splitting on the label gives one more piece than the number of matches, so 11 pieces
            // mean 10 "Item" buttons.
            Assert.Equal(10, Reply(output, "show ButtonList").Split("ListButtonLabel: \"Item\"").Length - 1);
            Assert.Contains("CountText: \"6\"", Reply(output, "show Counter")); // 1 counted up twice, shown times 2
            // The first click comes before any field is typed, and this reply must report the
            // parse failure.
            Assert.Contains("FormatException", Reply(output, "click UpdateScoreButton"));
            // SilverCoinField feeds xp, so after the second click the state reads 500, 30, 7 and
            // 2.
            Assert.Contains("coins: 500 xp: 30 gold: 7 rubies: 2", Reply(output, "state"));
            // Before SwipeButton is clicked the window sits off to the side at x 2120. After the
            // click and half a second, its reply has no "at:" line.
            Assert.Contains("at: 2120 0", Reply(output, "show SwipeWindow"));
            Assert.DoesNotContain("at:", Reply(output, "show SwipeWindow", -1));
        }

        [Fact]
        public void SandboxSwipeOutHidesTheWindowAndItsButtonShowsItAgain()
        {
            using var player = new Player();
            string output = player.Play(ToSandbox.Concat(new[] { "wait 1", "click SwipeOutButton", "click SwipeButton", "wait 0.5",
                "click SwipeOutButton", "wait 0.5", "show SwipeWindow", "click SwipeButton", "wait 0.5", "show SwipeWindow" }).ToArray());
            Assert.DoesNotContain("Exception", Reply(output, "click SwipeOutButton")); // nothing shown yet
            // After swiping in and then out, the window is back at x 2120.
            Assert.Contains("at: 2120 0", Reply(output, "show SwipeWindow"));
            // Index 1 selects the second "show SwipeWindow", which follows another SwipeButton
            // click.
            Assert.DoesNotContain("at:", Reply(output, "show SwipeWindow", 1));
        }

        [Fact]
        public void SandboxFollowsMouseJoystickAndPointer()
        {
            using var player = new Player();
            string output = player.Play(ToSandbox.Concat(new[] {
                "show OrbitCamera", "touch down", "touch move 2 0", "touch up", "wait 0.1", "show OrbitCamera",
                "joystick 0 1", "show JoystickCube",
                "click DragTestButton", "wait 3", "show Pointer", "click ClickTestButton", "wait 2", "show Pointer" }).ToArray());
            // The newline pins z at exactly -5 before the drag.
            Assert.Contains("position: 0 0 -5\n", Reply(output, "show OrbitCamera"));
            string orbit = Reply(output, "show OrbitCamera", -1);
            Assert.Contains("rotation: 0 24 0", orbit);
            // A 24° turn about y carries (0, 0, -5) to (-5·sin24°, 0, -5·cos24°) ≈ (-2.03, 0,
            // -4.57), so the camera keeps its distance of 5.
            Assert.Contains("position: -2.03 0 -4.57", orbit);
            Assert.Contains("rotation: 30 0 0", Reply(output, "show JoystickCube"));
            // The drag test leaves the pointer at 300 0 0 after 3 s, and the click test later
            // moves it to 50 50 0.
            Assert.Contains("position: 300 0 0", Reply(output, "show Pointer"));
            Assert.Contains("position: 50 50 0", Reply(output, "show Pointer", -1));
        }

        [Fact]
        public void SandboxLoadsTheHomeSceneAfterTenPacedSecondsAndTheLoadingSceneOnClick()
        {
            using var player = new Player();
            var clock = Stopwatch.StartNew();
            string output = player.Play(ToSandbox.Concat(new[] { "wait 9.9", "show JoystickCube", "wait 0.2",
                "show HomeScreen", "show DoNotDestroy", "show JoystickCube", "load 5", "click LoadsButton", "show LoginPanel" }).ToArray());
            // SetFrameRate holds the sandbox to 100 frames a second: 10 s of game time take 5 s.
            Assert.True(clock.Elapsed.TotalSeconds >= 5, clock.Elapsed.ToString());
            // At 9.9 s the sandbox is still loaded, and 0.2 s later JoystickCube no longer exists.
            Assert.Contains("JoystickCube: shown", Reply(output, "show JoystickCube"));
            Assert.Contains("no object JoystickCube", Reply(output, "show JoystickCube", -1));
            Assert.Contains("HomeScreen: ", Reply(output, "show HomeScreen"));
            // DoNotDestroy survives the switch to the home scene.
            Assert.Contains("DoNotDestroy: shown", Reply(output, "show DoNotDestroy"));
            // Reloading scene 5 and clicking LoadsButton must bring up the loading scene's
            // LoginPanel.
            Assert.Contains("LoginPanel: shown", Reply(output, "show LoginPanel"));
        }
    }
}
