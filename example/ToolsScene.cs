// Scene builders: Tools. Scene 4 is what a level designer has open (a layout under CreateJSON);
// scene 5 is the sandbox holding the small test components, each with what it reads.
using System;
using System.IO;
using PathCreation;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// Serves as CreateJSON's FileName and also as the name of the .json file read back under
        /// persistentDataPath, so both uses stay tied to this one value.
        /// </summary>
        const string DesignFile = "Area_59_Design";
        /// <summary>
        /// Prefabs made on the first sandbox build by the ??= below and reused by every later
        /// build.
        /// </summary>
        static GameObject sandboxButtonPrefab;
        static GameObject sandboxPathPrefab;

        /// <summary>
        /// Lays out three SceneObject pieces and a light under a CreateJSON root. If a saved layout
        /// file exists, it also registers level resources and adds a BuildSceneEnv preview fed with
        /// that file's text.
        /// </summary>
        static void BuildLevelDesign()
        {
            Transform layout = Build.Make("LevelLayout", null, typeof(CreateJSON)).transform;
            layout.GetComponent<CreateJSON>().Set("FileName", DesignFile).Set("SceneName", "Area 59 Design");
            Piece(layout, SceneObjectNames.SignBoard, new Vector3(0, 0, 10), 0);
            Piece(layout, SceneObjectNames.SimpleWall_2X, new Vector3(-4, 0, 12), 90);
            Piece(layout, SceneObjectNames.GroundBlock_5X, new Vector3(0, -1, 20), 180);
            Build.Make("DesignLight", layout);
            // The layout exported on an earlier visit, imported back as the preview's TextAsset.
            string file = Path.Combine(Application.persistentDataPath, DesignFile + ".json");
            // On a visit with no saved file there is no preview, and RegisterLevelResources is not
            // called.
            if (!File.Exists(file))
                return;
            RegisterLevelResources();
            Build.Make("LayoutPreview", null, typeof(BuildSceneEnv)).GetComponent<BuildSceneEnv>()
                .Set("bindata", new TextAsset(File.ReadAllText(file)));
        }

        /// <summary>
        /// Places a piece at a world point, tags it with its SceneObjectNames value, and turns it
        /// about Y by turn degrees. For example, SimpleWall_2X is placed at (-4, 0, 12) facing 90°.
        /// </summary>
        static void Piece(Transform parent, SceneObjectNames name, Vector3 at, float turn)
        {
            Transform piece = Spot(name.ToString(), at, parent);
            piece.gameObject.AddComponent<SceneObject>().ObjectName = name;
            piece.rotation = Quaternion.Euler(0, turn, 0);
        }

        /// <summary>
        /// position is set after parenting and is in world space, so the spot lands on the given
        /// point whatever the parent's own position is.
        /// </summary>
        static Transform Spot(string name, Vector3 at, Transform parent = null)
        {
            Transform spot = Build.Make(name, parent).transform;
            spot.position = at;
            return spot;
        }

        /// <summary>
        /// Makes a button with no label and adds action to its onClick.
        /// </summary>
        static void Hook(string name, Transform parent, UnityAction action)
        {
            Build.Button(name, parent, null).GetComponent<Button>().onClick.AddListener(action);
        }

        /// <summary>
        /// Builds a 1920×1080 canvas and a 100 fps rate setter, then one object for each test
        /// component. Each object gets the references its component reads, and sandbox buttons are
        /// wired to that component's methods.
        /// </summary>
        static void BuildSandbox()
        {
            Transform canvas = Build.Ui("SandboxCanvas", null, typeof(UiCanvas)).transform;
            ((RectTransform)canvas).sizeDelta = new Vector2(1920, 1080);
            Build.Make("FrameRate", null, typeof(SetFrameRate)).GetComponent<SetFrameRate>().Rate = 100;
            Build.Make("MovingCamera", null, typeof(CamMOve));
            Build.Make("PingPongArcher", null, typeof(ArcherPingPong));
            // Each of these types gets its own object, named after the type.
            foreach (Type type in new[] { typeof(test), typeof(test2), typeof(Testing), typeof(LoadTest), typeof(TimeTest),
                typeof(DeleteAllExample), typeof(BB), typeof(CC), typeof(Blah), typeof(ObjCopy), typeof(Animation_ToBeDel), typeof(DoNotDestroy) })
                Build.Make(type.Name, null, type);
            // AA's t field is the Text on the same object.
            GameObject aa = Build.Ui("AA", canvas, typeof(Text), typeof(AA));
            aa.GetComponent<AA>().Set("t", aa.GetComponent<Text>());

            // A ball flies level (no gravity) into the ScoreTest triggers; ScoreTestComp adds up their points.
            Rigidbody ball = Build.Make("Ball", null, typeof(Rigidbody), typeof(SphereCollider), typeof(Freez)).GetComponent<Rigidbody>();
            // The ball moves at 10 units per second along +z with gravity off, so it keeps a level
            // path.
            ball.velocity = new Vector3(0, 0, 10);
            ball.useGravity = false;
            Build.Make("Cube (1)", null, typeof(BoxCollider));
            // Makes two targets worth 30 and 25 points. Their colliders are triggers, so the ball
            // passes through them instead of stopping.
            foreach (int worth in new[] { 30, 25 })
            {
                GameObject target = Build.Make("Target" + worth, null, typeof(BoxCollider), typeof(ScoreTest));
                target.GetComponent<BoxCollider>().isTrigger = true;
                target.GetComponent<ScoreTest>().points = worth;
            }
            // Result's zoom component is linked to the ZoomInOutModule on the same object and is
            // handed to ScoreTestComp as REesult.
            GameObject result = Build.Ui("Result", canvas, typeof(ZoomInOutModule), typeof(UIZoomInOutComponent));
            Build.Text("ResultLabel", result.transform, "Past 50!");
            result.GetComponent<UIZoomInOutComponent>().zoomInModul = result.GetComponent<ZoomInOutModule>();
            GameObject total = Build.Ui("ScoreText", canvas, typeof(Text), typeof(ScoreTestComp));
            total.GetComponent<Text>().text = "0";
            total.GetComponent<ScoreTestComp>().REesult = result.GetComponent<UIZoomInOutComponent>();

            Transform list = Build.Ui("ButtonList", canvas).transform;
            // PopulateButton fills ButtonList, is given MultNo 5, and uses a list-button prefab
            // that is built only once.
            Build.Button("AddButtonsButton", canvas, "Add", typeof(SimpleButtonComponent), typeof(PopulateButton), typeof(TestButtonCall))
                .GetComponent<PopulateButton>().Set("parent", list).Set("MultNo", 5)
                .Set("Button", sandboxButtonPrefab ??= EngineLoop.BuildPrefab(() => Build.Button("ListButton", null, "Item")));

            // The counter starts at 1, matching the "1" shown in its text, and the increase button
            // calls Increase(2).
            var count = Build.Ui("Counter", canvas, typeof(IncreaseCount)).GetComponent<IncreaseCount>();
            count.Set("text", Build.Text("CountText", count.transform, "1")).Set("i", 1);
            Hook("IncreaseButton", canvas, () => count.Increase(2));

            var score = Build.Ui("ScoreForm", canvas, typeof(UpdateScore)).GetComponent<UpdateScore>();
            // Each name serves twice: as the InputField's object name and as the UpdateScore field
            // that receives the same Text. The assignment's value is the Text just set as
            // textComponent.
            foreach (string field in new[] { "totalScore", "SilverCoin", "GoldCoin", "Rubby" })
            {
                var input = Build.Ui(field + "Field", score.transform, typeof(InputField)).GetComponent<InputField>();
                score.Set(field, input.textComponent = Build.Text(field + "Text", input.transform, ""));
            }
            Hook("UpdateScoreButton", canvas, score.UpdateScr);

            // lodf and Lodscen share one object, and the button calls lodf.Loads.
            Hook("LoadsButton", canvas, Build.Make("SceneLoader", null, typeof(lodf), typeof(Lodscen)).GetComponent<lodf>().Loads);

            // The orbit camera sits 5 units back on -z and orbits a target at the origin.
            Transform orbit = Spot("OrbitCamera", new Vector3(0, 0, -5));
            orbit.gameObject.AddComponent<MouseOrbitImproved>().target = Spot("OrbitTarget", Vector3.zero);

            // The gradient runs from red at 0 to blue at 1. gred receives it together with the
            // Image on its own object.
            var gradient = new Gradient { colorKeys = new[] { new GradientColorKey(Color.red, 0), new GradientColorKey(Color.blue, 1) } };
            GameObject tint = Build.Ui("GradientImage", canvas, typeof(Image), typeof(gred));
            tint.GetComponent<gred>().Set("grd", gradient).Set("Img", tint.GetComponent<Image>());

            // The pointer hand has a Finger child and a fading child whose UiFadeINOutComponent
            // drives the UIFadeInOut on the same object.
            GameObject pointer = Build.Make("Pointer", null, typeof(ArtificialPointer));
            Build.Make("Finger", pointer.transform, typeof(Finger));
            GameObject fade = Build.Make("PointerFade", pointer.transform, typeof(CanvasGroup), typeof(UIFadeInOut), typeof(UiFadeINOutComponent));
            fade.GetComponent<UiFadeINOutComponent>().FadeInCanvas = fade.GetComponent<UIFadeInOut>();
            // The drag test uses the pointer and three world points: a drag from (100,0,0) to
            // (300,0,0), and a click at (50,50,0).
            var drag = Build.Make("DragTest", null, typeof(ClickANdDragTest)).GetComponent<ClickANdDragTest>()
                .Set("click", pointer.GetComponent<ArtificialPointer>()).Set("startPosition", Spot("DragStart", new Vector3(100, 0, 0)))
                .Set("endPosition", Spot("DragEnd", new Vector3(300, 0, 0))).Set("position", Spot("ClickSpot", new Vector3(50, 50, 0)));
            Hook("DragTestButton", canvas, drag.Test);
            Hook("ClickTestButton", canvas, drag.Click);

            GameObject stick = Build.Ui("Joystick", canvas, typeof(VariableJoystick));
            // The 200×200 background is the handle's parent, so the handle moves with it.
            var background = (RectTransform)Build.Ui("JoystickBackground", stick.transform).transform;
            background.sizeDelta = new Vector2(200, 200);
            stick.GetComponent<VariableJoystick>().Set("background", background).Set("handle", Build.Ui("JoystickHandle", background).transform);
            var cube = Build.Make("JoystickCube", null, typeof(JoystickPlayerExample)).GetComponent<JoystickPlayerExample>();
            // Both axis speeds are 30, and the cube reads this sandbox's joystick.
            cube.speedX = cube.speedY = 30;
            cube.variableJoystick = stick.GetComponent<VariableJoystick>();

            GameObject window = Build.Ui("SwipeWindow", canvas, typeof(UIAnimationModel));
            var swipe = Build.Button("SwipeButton", canvas, "Swipe", typeof(UIAnimationButtonComponent), typeof(AnotherTestBt))
                .GetComponent<UIAnimationButtonComponent>();
            // The swipe button brings in the SwipeWindow, and a separate button calls
            // SwipeOutScreen on the same component.
            swipe.SwipeInWindow = window.GetComponent<UIAnimationModel>();
            Hook("SwipeOutButton", canvas, swipe.SwipeOutScreen);

            GameObject blink = Build.Ui("Blink", canvas, typeof(Image), typeof(UIHeilightModule), typeof(UiHeilightComponent), typeof(Blink));
            blink.GetComponent<UISpriteComponrt>().Set("ObjectName", ObjectNmaes.MainButton);
            blink.GetComponent<UiHeilightComponent>().Set("UihelightModule", blink.GetComponent<UIHeilightModule>());

            // A single path point at (1, 0, 2), offset by DIFF (up).
            var points = Build.Make("PathPoints", null, typeof(CreateFromPoints)).GetComponent<CreateFromPoints>();
            points.DIFF = Vector3.up;
            points.points = new[] { Spot("PathStart", new Vector3(1, 0, 2)) };
            // The path prefab is built on the first sandbox build only: a bezier path from the
            // origin to (4, 0, 0).
            points.path = (sandboxPathPrefab ??= EngineLoop.BuildPrefab(() =>
            {
                GameObject path = Build.Make("Path", null, typeof(PathCreator));
                path.GetComponent<PathCreator>().bezierPath = new BezierPath(new[] { Vector3.zero, new Vector3(4, 0, 0) });
                return path;
            })).GetComponent<PathCreator>();
        }
    }
}
