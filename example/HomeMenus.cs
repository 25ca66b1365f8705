// The home scene's menus: level select, blacksmith, bow configuration, the tutorial.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scenes
    {
        static OptionButtonComponent optionPrefab, stockPrefab, slotPrefab;
        static GameObject levelPrefab, bowSelectPrefab;

        /// <summary>ArcheryData's option button prefab (its Button field).</summary>
        internal static OptionButtonComponent OptionButtonPrefab() => optionPrefab ??= Option(typeof(OptionButtons), "Option_");

        /// <summary>
        /// The home screen's Challenges, Practice (levels) and BlackSmith buttons and the screens they
        /// swipe in: challenges (sessions), practice levels, blacksmith (arrow/bow tabs, buy, play) and
        /// the bow configuration (bows, slots, stock, refill, play, back); then the tutorial.
        /// </summary>
        static void BuildHomeMenus(Transform canvas, Transform homeScreen)
        {
            UIAnimationModel challenges = Screen("ChallengesScreen", canvas), levels = Screen("PracticeLevelsScreen", canvas),
                smith = Screen("BlackSmithScreen", canvas), config = Screen("ConfigScreen", canvas);
            Transform c = challenges.transform, l = levels.transform, s = smith.transform, k = config.transform;

            GameObject chalanges = Swap("ChalangesButton", homeScreen, challenges, WordNames.Challenges, typeof(ChalangesButton));
            Swap("PullLevelsButton", homeScreen, levels, WordNames.Practice, typeof(PullLevelScreenButton));
            Swap("BlackSmithButton", homeScreen, smith, WordNames.None, typeof(BlackSmithButton));
            Swap("Session_Practice", c, null, WordNames.Practice, typeof(SessionButtonComponent), typeof(ChildSessionButton));
            Swap("ChallengesBack", c, challenges, WordNames.Back, typeof(SessionButton));
            Swap("ChallengesBG", c, challenges, WordNames.None, typeof(SessionBGButton));
            Swap("LevelsBack", l, challenges, WordNames.Back, typeof(ChalangesScreenButton));
            // The practice levels answer the Practice session button (ChildSessionButton's event).
            GameObject practice = Build.Ui("PracticeLevels", l, typeof(UIAnimationButtonComponent), typeof(ActivatePracticeLevels));
            practice.GetComponent<UIAnimationButtonComponent>().SwipeInWindow = levels;
            practice.GetComponent<ActivatePracticeLevels>().Set("SwipeInScreen", smith).Set("LevelButton", LevelPrefab())
                .Set("LevelBtParent", practice.transform).Set("ButtonOverLay", GameAssets.Sprite("LevelOverlay"));

            Swap("BlackSmithBack", s, smith, WordNames.Back, typeof(BlackSmith_BackButton));
            GameObject play = Swap("PlayButton", s, config, WordNames.Play, typeof(PlayButton));
            GameObject arrows = List("ArrowList", s, AssetType.Arrow), bows = List("BowList", s, AssetType.Bow);
            bows.GetComponent<CanvasGroup>().alpha = 0;
            GameObject arrowTab = Tab("ArrowsTab", s, arrows, WordNames.Arrows, typeof(ArrowButton));
            GameObject bowTab = Tab("BowsTab", s, bows, WordNames.Bows, typeof(BowButton));
            GameObject buy = Build.WordButton("BuyButton", s, WordNames.Buy, Build.Lit(typeof(SimpleButtonComponent), typeof(BuyButton)));

            // Bow choice: BowConfigButton zooms the unlocked bows in; a choice zooms them out.
            GameObject bowPanel = Build.Ui("UnlockedBows", k, typeof(ZoomInOutModule), typeof(PopulateBowConfigBt));
            Type[] bowParts = { typeof(SimpleButtonComponent), typeof(UIZoomInOutComponent), typeof(BowConfigButtonComponent), typeof(UIAudioModule) };
            bowPanel.GetComponent<PopulateBowConfigBt>().Set("BowButton", (bowSelectPrefab ??= Prefab("BowSelect_", BowImage,
                bowParts.Append(typeof(BowConfigSelectButton)).ToArray())).GetComponent<BowConfigSelectButton>());
            GameObject bowConfig = Build.WordButton("BowConfigButton", k, WordNames.None, bowParts.Append(typeof(BowConfigButton)).ToArray());
            BowImage(bowConfig.transform);
            bowConfig.GetComponent<UIZoomInOutComponent>().zoomInModul = bowPanel.GetComponent<ZoomInOutModule>();
            GameObject slots = Build.Ui("ArrowSlots", k, typeof(PopulateConfugButtons));
            slots.GetComponent<PopulateConfugButtons>().Set("configButton", (slotPrefab ??= Option(typeof(ConfigButton), "ConfigSlot_")).GetComponent<ConfigButton>());
            List("ArrowStock", k, AssetType.Arrow, typeof(PopulateOptionArrows)).GetComponent<PopulateOptionArrows>()
                .Set("Button", stockPrefab ??= Option(typeof(ConfigArrowOptionButton), "Stock_"));
            // Refill waits for a slot to be picked (RefillButton makes itself interactable then).
            GameObject refill = Build.WordButton("RefillButton", k, WordNames.Refill, Build.Lit(typeof(SimpleButtonComponent), typeof(RefillButton)));
            refill.GetComponent<Button>().interactable = false;
            GameObject configPlay = Build.WordButton("ConfigPlayButton", k, WordNames.Play, Build.Lit(typeof(SimpleButtonComponent), typeof(ConfigScreen_PlayButton)));
            Swap("ConfigBackButton", k, smith, WordNames.Back, typeof(ConfigScreen_BackButton));

            // The tutorial: its pointer, and one mask per MaskObject (Mask_ChalaneBT, …), all hidden.
            GameObject tutorial = Build.Ui("Tutorial", canvas, typeof(Tutorial));
            GameObject pointer = Build.Ui("ArtificialPointer", tutorial.transform, typeof(ArtificialPointer));
            Build.Ui("Finger", pointer.transform, typeof(Finger));
            GameObject fade = Build.Ui("PointerFade", pointer.transform, typeof(CanvasGroup), typeof(UIFadeInOut), typeof(UiFadeINOutComponent));
            fade.GetComponent<UiFadeINOutComponent>().FadeInCanvas = fade.GetComponent<UIFadeInOut>();
            foreach (MaskObject mask in Enum.GetValues<MaskObject>().Skip(1))
                Build.Ui("Mask_" + mask, tutorial.transform, typeof(Mask)).GetComponent<Mask>().maskObject = mask;
            GameObject box = Build.Ui("ClickOnLevel1", tutorial.transform);
            box.SetActive(false);
            tutorial.GetComponent<Tutorial>().Set("ChalangeButton", chalanges).Set("LevelSrollPositions", new[] { l, practice.transform })
                .Set("arrowButton", arrowTab.GetComponent<ArrowButton>()).Set("bowButton", bowTab.GetComponent<BowButton>())
                .Set("ArrowScroll", arrows.transform).Set("buyButton", buy.GetComponent<BuyButton>()).Set("playButtonBlackSmith", play.transform)
                .Set("UnlockedBows", bowPanel.transform).Set("bowConfigBt", bowConfig.GetComponent<BowConfigButton>())
                .Set("populateConfugButtons", slots.GetComponent<PopulateConfugButtons>()).Set("refillButton", refill.GetComponent<RefillButton>())
                .Set("configPlayBt", configPlay.GetComponent<ConfigScreen_PlayButton>()).Set("ClickOnLv_1_Box", box.transform);
        }

        /// <summary>A bow button shows its bow (BowConfigButtonComponent) on its own image.</summary>
        static void BowImage(Transform button) => button.GetComponent<BowConfigButtonComponent>().Set("_bowImage", button.GetComponent<Image>());

        static UIAnimationModel Screen(string name, Transform canvas) => Build.Ui(name, canvas, typeof(UIAnimationModel)).GetComponent<UIAnimationModel>();

        /// <summary>A lit button with a click sound that swipes the given screen in (or out, when shown).</summary>
        static GameObject Swap(string name, Transform parent, UIAnimationModel screen, WordNames word, params Type[] parts)
        {
            GameObject button = Build.WordButton(name, parent, word, Build.Lit(parts.Prepend(typeof(UIAnimationButtonComponent)).ToArray()));
            button.GetComponent<UIAnimationButtonComponent>().SwipeInWindow = screen;
            return button;
        }

        /// <summary>An arrow or bow tab: fades its list in (UiFadeINOutComponent.FadeInCanvas).</summary>
        static GameObject Tab(string name, Transform parent, GameObject list, WordNames word, Type action)
        {
            GameObject tab = Build.WordButton(name, parent, word, Build.Lit(typeof(SimpleButtonComponent), typeof(UiFadeINOutComponent), action));
            tab.GetComponent<UiFadeINOutComponent>().FadeInCanvas = list.GetComponent<UIFadeInOut>();
            return tab;
        }

        /// <summary>A list of option buttons for every arrow or bow, which a tab fades in.</summary>
        static GameObject List(string name, Transform parent, AssetType type, Type populate = null)
        {
            GameObject list = Build.Ui(name, parent, typeof(CanvasGroup), typeof(UIFadeInOut), populate ?? typeof(PopulateOptionButtons));
            list.GetComponent<PopulateOptionButtons>().Set("assetType", type);
            return list;
        }

        /// <summary>An option prefab: icon, label, count, lock (and installed count for a slot).</summary>
        static OptionButtonComponent Option(Type action, string prefix)
        {
            return Prefab(prefix, t => t.GetComponent<OptionButtonComponent>().Set("Icon", Build.Ui("Icon", t, typeof(Image)).GetComponent<Image>())
                .Set("Lock", Build.Ui("Lock", t, typeof(Image)).GetComponent<Image>())
                .Set("Label", Build.Label("Name", t, WordNames.None)).Set("Count", Build.Label("Count", t, WordNames.None))
                .Set("InstalledCount", action == typeof(ConfigButton) ? Build.Label("Installed", t, WordNames.None) : null),
                Build.Lit(typeof(SimpleButtonComponent), typeof(OptionButtonComponent), action)).GetComponent<OptionButtonComponent>();
        }

        /// <summary>A practice level button: locked at first (the inspector's lock state), three stars.</summary>
        static LevelButtons LevelPrefab()
        {
            levelPrefab ??= Prefab("Level_", t =>
            {
                t.GetComponent<LevelButtonComponent>().Set("_lockState", true)
                    .Set("LockIcon", Build.Ui("Lock", t, typeof(Image)).GetComponent<Image>())
                    .Set("OverlayImg", Build.Ui("Overlay", t, typeof(Image)).GetComponent<Image>());
                for (int i = 0; i < 3; i++)
                {
                    GameObject star = Build.Ui("Star", t, typeof(Star));
                    star.GetComponent<Image>().sprite = GameAssets.Sprite("Star");
                    star.GetComponent<Star>().Set("heilightedSprite", GameAssets.Sprite("StarLit"));
                }
            }, typeof(UIAnimationButtonComponent), typeof(LevelButtonComponent), typeof(LevelButtons));
            return levelPrefab.GetComponent<LevelButtons>();
        }

        /// <summary>A button prefab whose clones name themselves prefix + what they show.</summary>
        static GameObject Prefab(string prefix, Action<Transform> fill, params Type[] parts)
        {
            return EngineLoop.BuildPrefab(() =>
            {
                GameObject prefab = Build.Button(prefix, null, null, parts.Append(typeof(ListName)).ToArray());
                prefab.GetComponent<ListName>().Prefix = prefix;
                fill(prefab.transform);
                return prefab;
            });
        }
    }

    /// <summary>
    /// Names a listed clone after what it shows, so a player can click it: the option's or bow's
    /// name (Option_test0, Stock_test0, BowSelect_Bow0), else its place among the clones made with
    /// it (Level_0, ConfigSlot_0); stars become Level_0_Star1….
    /// </summary>
    public class ListName : MonoBehaviour
    {
        public string Prefix;
        int frame;

        void Awake() => frame = Time.frameCount;

        void LateUpdate()
        {
            var option = GetComponent<OptionButtonComponent>();
            var bow = GetComponent<BowConfigSelectButton>();
            string key = Prefix is "Level_" or "ConfigSlot_"
                ? transform.parent.Cast<Transform>().Select(t => t.GetComponent<ListName>()).Where(n => n && n.frame == frame).ToList().IndexOf(this).ToString()
                : option ? option.Data?.Name : bow.data?.Name;
            if (key == null)
                return;
            name = Prefix + key;
            int star = 0;
            foreach (Star child in GetComponentsInChildren<Star>())
                child.name = name + "_Star" + ++star;
            enabled = false;
        }
    }
}
