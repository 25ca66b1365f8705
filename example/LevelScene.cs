// Scenes 2 Practice and 3 Area_19: what both level scenes hold (BuildLevel), and Practice.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// Assembles the level scenes in code. BuildLevel makes the camera, audio, layout node and
        /// HUD canvas with its windows and buttons, and BuildPractice adds a tutorial pointer on
        /// top. RegisterLevelResources creates the shared prefabs and Resources entries once per
        /// process, before the HUD wiring refers to them. These three fields carry that state
        /// between scenes: arrowButtonPrefab also serves as the made-once guard, and
        /// refillWindowPrefab and exitWindows are filled in the same build so each new HUD can be
        /// wired to them.
        /// </summary>
        static GameArrowButton arrowButtonPrefab;
        static RefillWindowComponent refillWindowPrefab;
        static ExitState[] exitWindows;

        /// <summary>
        /// What both level scenes hold: the main camera, the layout (BuildSceneEnv spawns the
        /// level's archer, target, sign board, walls from Resources), the HUD canvas (ScreenSpaceCamera:
        /// joystick, arrow buttons, score board, pause, level message, level-end window, arrow view,
        /// quit dialog). Returns the HUD canvas for the scene's own UI (Area_19: health bar).
        /// </summary>
        internal static Transform BuildLevel()
        {
            // Must come first: the arrow button, refill window and exit windows wired below are
            // created here on the first call.
            RegisterLevelResources();
            var camera = Build.Make("MainCamera", null, typeof(Camera), typeof(CreateRenderTexture));
            // The tag lets Camera.main find this camera.
            camera.tag = "MainCamera";
            Build.Make("UIAudio", null, typeof(AudioSource), typeof(UIAudioSource));
            Build.Make("Level", null, typeof(BuildSceneEnv));

            Transform canvas = Build.Make("Canvas", null, typeof(Canvas)).transform;
            canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
            Build.Ui("GameView", canvas, typeof(RawImage), typeof(RenderTexturePerResolution));
            var stick = Build.Ui("Joystick", canvas, typeof(VariableJoystick));
            var back = Build.Ui("JoystickBack", stick.transform);
            ((RectTransform)back.transform).sizeDelta = new Vector2(200, 200);
            stick.GetComponent<VariableJoystick>().Set("background", back.transform)
                .Set("handle", Build.Ui("JoystickHandle", back.transform).transform);
            Build.Ui("ArrowButtons", canvas, typeof(UpdateCountInData), typeof(LoadData)).GetComponent<LoadData>()
                .Set("gameArrowButton", arrowButtonPrefab);
            Build.Ui("ScoreBoard", canvas, typeof(GameScoreBoard)).GetComponent<GameScoreBoard>()
                .Set("pointsText", Build.Label("Points", canvas.Find("ScoreBoard"), WordNames.None, "0"));
            Build.Button("PauseButton", canvas, "Pause", typeof(SimpleButtonComponent), typeof(UIAudioModule), typeof(PauseButton));
            Build.Button("LevelMessage", canvas, "LevelMessage", typeof(SimpleButtonComponent), typeof(UIAudioModule), typeof(LevelMessageButton));

            var end = Build.Ui("LevelEnd", canvas, typeof(ZoomInOutModule), typeof(UIZoomInOutComponent), typeof(LevelEndMainNode));
            var zoom = end.GetComponent<UIZoomInOutComponent>();
            // One module serves both zoom directions.
            zoom.zoomInModul = zoom.zoomOutModul = end.GetComponent<ZoomInOutModule>();
            Build.Ui("ExitState", end.transform, typeof(ExitStateWindow)).GetComponent<ExitStateWindow>().Set("windows", exitWindows);
            var stars = Build.Ui("Stars", end.transform, typeof(StarsComponent));
            // Builds Star1 to Star3, each given the StarLit sprite as its lit image.
            for (int i = 1; i <= 3; i++)
                Build.Ui("Star" + i, stars.transform, typeof(Image), typeof(Star)).GetComponent<Star>()
                    .Set("heilightedSprite", GameAssets.Sprite("StarLit"));
            var buttons = Build.Ui("EndButtons", end.transform, typeof(CanvasGroup), typeof(UIFadeInOut), typeof(UiFadeINOutComponent), typeof(LevelEndButtonComponent));
            // The fade component is pointed at the UIFadeInOut on the same object; the tutorial's
            // pointer fade repeats this pattern.
            buttons.GetComponent<UiFadeINOutComponent>().FadeInCanvas = buttons.GetComponent<UIFadeInOut>();
            Build.WordButton("NextButton", buttons.transform, WordNames.Next, Build.Lit(typeof(SimpleButtonComponent), typeof(LevelENdNextButton)));
            Build.WordButton("ReplayButton", buttons.transform, WordNames.Replay, typeof(SimpleButtonComponent), typeof(UIAudioModule), typeof(LevelEndReplayButton));
            Build.WordButton("HomeButton", buttons.transform, WordNames.Home, typeof(SimpleButtonComponent), typeof(UIAudioModule), typeof(LevelEndHomeButton));
            Build.WordButton("RefillButton", buttons.transform, WordNames.Refill, typeof(SimpleButtonComponent), typeof(UIAudioModule), typeof(LevelEndRefillButton)).GetComponent<LevelEndRefillButton>()
                .Set("refillWindow", refillWindowPrefab);
            Build.WordButton("ResumeButton", buttons.transform, WordNames.Resume, typeof(SimpleButtonComponent), typeof(UIAudioModule), typeof(LevelEndResumeButton));
            Build.Button("BlacksmithButton", buttons.transform, "Blacksmith", typeof(SimpleButtonComponent), typeof(UIAudioModule), typeof(LevelEndBSmithButton));
            BuildQuitDialog(canvas);
            return canvas;
        }

        static void BuildPractice()
        {
            Transform canvas = BuildLevel();
            // Practice adds a tutorial pointer, a Finger image and a fade group on top of the
            // common level.
            var tutorial = Build.Ui("Tutorial", canvas, typeof(Level_01_Tutorial));
            var pointer = Build.Ui("Pointer", tutorial.transform, typeof(ArtificialPointer));
            Build.Ui("Finger", pointer.transform, typeof(Image), typeof(Finger));
            var fade = Build.Ui("PointerFade", pointer.transform, typeof(CanvasGroup), typeof(UIFadeInOut), typeof(UiFadeINOutComponent));
            fade.GetComponent<UiFadeINOutComponent>().FadeInCanvas = fade.GetComponent<UIFadeInOut>();
            var from = Build.Ui("DragFrom", tutorial.transform).transform;
            var to = Build.Ui("DragTo", tutorial.transform).transform;
            // DragTo sits 200 units below DragFrom, both local to Tutorial, so the two
            // HandMovePositions trace a straight downward drag.
            to.localPosition = new Vector3(0, -200, 0);
            tutorial.GetComponent<Level_01_Tutorial>().Set("HandMovePositions", new[] { from, to })
                .Set("artificialPointer", pointer.GetComponent<ArtificialPointer>());
        }

        /// <summary>A piece of the layout, as BuildSceneEnv finds it in Resources by its name.</summary>
        static GameObject LevelNode(SceneObjectNames name, params Type[] components)
        {
            // Every layout node carries SceneObject first, then the given components. It is
            // registered under a key built from the enum name, so a lookup must use exactly that
            // text.
            var node = Build.Make(name.ToString(), null, new[] { typeof(SceneObject) }.Concat(components).ToArray());
            node.GetComponent<SceneObject>().ObjectName = name;
            node.GetComponent<SceneObject>().Clip = new AudioClip { name = "Thud" };
            Resources.Register("SceneObjects/Area_59/MainNodes/" + name, node);
            return node;
        }

        /// <summary>The prefabs the level's code loads or instantiates, made once.</summary>
        static void RegisterLevelResources()
        {
            // arrowButtonPrefab is assigned only at the very end of the build, so a non-null value
            // means the whole set exists.
            if (arrowButtonPrefab != null)
                return;
            EngineLoop.BuildPrefab(() =>
            {
                var camera = Build.Make("ArrowView", null, typeof(ArrowViewCam));
                Build.Make("ArrowCamera", camera.transform, typeof(Camera));
                Resources.Register("View/ArrowView", camera);
                var mark = Build.Make("ShotMark", null, typeof(ShotMark)).GetComponent<ShotMark>();
                // One prefab per arrow asset, registered as Arrows/<Name>: an ArrowComponent root,
                // a child "Arrow" with the physics parts, and an ArrowTip grandchild. All of them
                // share the single ShotMark. The BoxCollider on the child is what lets Host.Hit
                // pick the arrow once its body is non-kinematic.
                foreach (AssetData data in GameAssets.Arrows)
                {
                    var arrow = Build.Make(data.Name, null, typeof(ArrowComponent), typeof(ArrowTrail));
                    arrow.GetComponent<ArrowComponent>().Set("_arrowData", data);
                    var body = Build.Make("Arrow", arrow.transform, typeof(Rigidbody), typeof(BoxCollider), typeof(AudioSource), typeof(Arrow));
                    body.GetComponent<Arrow>().Set("force", 3000f).Set("shotMark", mark);
                    Build.Make("ArrowTip", body.transform, typeof(ArrowTip));
                    Resources.Register("Arrows/" + data.Name, arrow);
                }
                foreach (AssetData data in GameAssets.Bows)
                {
                    // Each bow gets MainBow, Thread and ArrowParent children and is registered as
                    // Bows/<Name>.
                    var bow = Build.Make(data.Name, null, typeof(BowComponent)).GetComponent<BowComponent>();
                    bow.Set("bowData", data).Set("MainBow", Build.Make("MainBow", bow.transform));
                    bow.Thread = Build.Make("Thread", bow.transform);
                    bow.ArrowParent = Build.Make("ArrowParent", bow.transform);
                    Resources.Register("Bows/" + data.Name, bow);
                }

                var model = Build.Make("ArcherModel", null, typeof(Animation), typeof(ArcherComponent));
                // The clips are empty; they exist only under these names.
                foreach (string clip in new[] { "Load", "shoot (1)", "archerHit", "death_02" })
                    model.GetComponent<Animation>().AddClip(new AnimationClip { name = clip }, clip);
                model.GetComponent<ArcherComponent>().BowParent = Build.Make("BowParent", model.transform);
                model.GetComponent<ArcherComponent>().ArcherHeaad = Build.Make("Head", model.transform);
                // The archer model itself is not registered in Resources; it reaches the layout
                // through MainArcher's ArcherDownloaded.
                var archer = LevelNode(SceneObjectNames.Archer, typeof(ArcherController));
                Build.Make("MainArcher", archer.transform, typeof(MainArcher), typeof(AssetLoader)).GetComponent<MainArcher>()
                    .Set("ArcherDownloaded", model.GetComponent<ArcherComponent>());

                var target = LevelNode(SceneObjectNames.Target, typeof(AimTarget));
                int points = 4;
                // Ring points rise by 2 from the outer coin type: Silver 4, Gold 6, Rubby 8, Main
                // 10.
                foreach (CoinType coin in new[] { CoinType.Silver, CoinType.Gold, CoinType.Rubby, CoinType.Main })
                {
                    var ring = Build.Make("Ring_" + coin, target.transform, typeof(BoxCollider), typeof(CoinCollector)).GetComponent<CoinCollector>();
                    ring.Coin = coin;
                    ring.Points = points;
                    ring.Audio = new AudioClip { name = "Coin" + coin };
                    points += 2;
                }
                // The sign board starts with empty text. The door is a child of the wall node, and
                // the walls and ground get box colliders.
                Build.Text("BoardText", LevelNode(SceneObjectNames.SignBoard, typeof(SignBoardComponent)).transform, "");
                Build.Make("Door", LevelNode(SceneObjectNames.WallWithDoor).transform, typeof(BoxCollider), typeof(Door));
                LevelNode(SceneObjectNames.SimpleWall_2X, typeof(BoxCollider));
                LevelNode(SceneObjectNames.GroundBlock_5X, typeof(BoxCollider));

                var window = Build.Ui("RefillWindow", null, typeof(RefillWindowComponent));
                Build.Text("RefillText", window.transform, "Out of arrows? Watch a video to fill the bag.");
                refillWindowPrefab = window.GetComponent<RefillWindowComponent>();
                Build.Button("EarnByVideoButton", window.transform, "EarnByVideo", typeof(SimpleButtonComponent), typeof(UIAudioModule), typeof(EarnArrowByVideoButton));

                // One window per listed exit state, each labelled with the state's name. Every
                // level scene's ExitStateWindow receives this same array.
                exitWindows = new[] { LevelExitStates.Sucessful, LevelExitStates.SessionFinished, LevelExitStates.OutOfArrow, LevelExitStates.Pause, LevelExitStates.ArcherGotKilled }
                    .Select(state =>
                    {
                        var exit = Build.Ui(state + "Window", null, typeof(ExitState)).GetComponent<ExitState>();
                        exit.state = state;
                        Build.Text(state + "Text", exit.transform, state.ToString());
                        return exit;
                    }).ToArray();

                var button = Build.Button("ArrowButton", null, "Arrow", Build.Lit(typeof(SimpleButtonComponent), typeof(OptionButtonComponent)));
                button.GetComponent<UISpriteComponrt>().Set("ObjectName", ObjectNmaes.Level_LoadedArrow_Button);
                button.GetComponent<UIHeilightModule>().uiFamily = button.GetComponent<UiHeilightComponent>().CompoUI = UiFamilyEnum.ArrowFamily;
                button.GetComponent<OptionButtonComponent>().Set("Icon", Build.Ui("Icon", button.transform, typeof(Image)).GetComponent<Image>())
                    .Set("Label", Build.Label("ArrowName", button.transform, WordNames.None, ""))
                    .Set("InstalledCount", Build.Label("Installed", button.transform, WordNames.None, ""));
                // The warning button inside each arrow button is linked to the shared refill
                // window prefab.
                Build.Button("WarningButton", button.transform, "Warning", typeof(SimpleButtonComponent), typeof(UIAudioModule), typeof(WarningArrowButton)).GetComponent<WarningArrowButton>()
                    .Set("regillWindow", refillWindowPrefab);
                // GameArrowButton is added last, after the other components are configured. The
                // button object is returned as the prefab root.
                arrowButtonPrefab = button.AddComponent<GameArrowButton>();
                return button;
            });
        }
    }
}
