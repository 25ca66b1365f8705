// Scene 1, Home: canvas, intro video, nickname, score board, statistics, settings, quit dialog.
using System;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using UnityEngine.Video;

namespace Example
{
    public static partial class Scenes
    {
        static VideoClip introClip;
        static AudioMixer musicMixer, fxMixer;

        /// <summary>
        /// The canvas (UiCanvas, 1920x1080) holds the intro, then the home screen (HomeScreen, faded
        /// in by the intro) with the menus, then the nickname prompt and the quit dialog. Screens are
        /// UIAnimationModel windows swapped by UIAnimationButtonComponent buttons (see HomeWindow).
        /// </summary>
        static void BuildHome()
        {
            Transform canvas = HomeCanvas();
            Build.Make("UIAudio", canvas, typeof(AudioSource), typeof(UIAudioSource));
            introClip ??= new VideoClip { name = "Intro", length = 4 };
            musicMixer ??= new AudioMixer { name = "Music" };
            fxMixer ??= new AudioMixer { name = "Effects" };

            // Intro: the video with its skip button, the typed story and the continue canvas.
            GameObject video = Build.Ui("IntroVideo", canvas, typeof(VideoPlayer));
            video.GetComponent<VideoPlayer>().clip = introClip;
            GameObject skip = Build.WordButton("SkipButton", video.transform, WordNames.Skip, typeof(UIAnimationButtonComponent), typeof(VideoScreenButton));
            GameObject intro = Build.Ui("Intro", canvas, typeof(UIAnimationModel), typeof(GamePlay));
            intro.GetComponent<UIAnimationModel>().In = true;
            GameObject story = Build.Ui("IntroText", intro.transform, typeof(Text), typeof(Button), typeof(TypeWriterEffect));
            var typeWriter = story.GetComponent<TypeWriterEffect>();
            // The tap on the story, as the inspector wires the Button to ShowFullText.
            story.GetComponent<Button>().onClick.AddListener(typeWriter.ShowFullText);
            GameObject fade = Build.Ui("ContinueCanvas", intro.transform, typeof(CanvasGroup), typeof(UIFadeInOut), typeof(UiFadeINOutComponent));
            fade.GetComponent<UiFadeINOutComponent>().FadeInCanvas = fade.GetComponent<UIFadeInOut>();
            typeWriter.Set("GamePLayPArt_01", WordNames.GamePlayPart_01).Set("GamePLayPArt_02", WordNames.GamePlayPart_02)
                .Set("uifadeComponent", fade.GetComponent<UiFadeINOutComponent>());
            Build.WordButton("ContinueButton", fade.transform, WordNames.Continue, typeof(UIAnimationButtonComponent), typeof(ContinueButton))
                .GetComponent<UIAnimationButtonComponent>().SwipeInWindow = intro.GetComponent<UIAnimationModel>();

            Transform home = Build.Ui("HomeScreen", canvas, typeof(CanvasGroup), typeof(HomeScreen)).transform;
            skip.GetComponent<VideoScreenButton>().Set("homeScreen", home.GetComponent<HomeScreen>());
            BuildHomeMenus(canvas, home);

            // Score board: XP shows in the silver coins field.
            var board = Build.Ui("ScoreBoard", home, typeof(ScoreBoardComponent)).GetComponent<ScoreBoardComponent>();
            foreach (var (field, label) in new[] { ("TotalCoins", "Coins"), ("SilverCoins", "XP"), ("GoldCoins", "Gold"), ("Rubby", "Rubies") })
                board.Set(field, Build.Label(label, board.transform, WordNames.None));

            Transform stats = HomeWindow("StatisticsWindow", "StatisticsButton", WordNames.Statistics, home, typeof(ButtonFunctional));
            var window = stats.gameObject.AddComponent<StatisticWindowComponent>();
            foreach (var (field, label) in new[] { ("totalArrowShota", "Shots"), ("arrowsOnTarget", "OnAim"), ("arrowsOnBullesEye", "BullsEye"), ("arrowsMissed", "Missed"), ("totalZombiKilled", "ZombiesKilled") })
                window.Set(field, Build.Label(label, stats, WordNames.None));

            Transform settings = HomeWindow("SettingsWindow", "SettingsButton", WordNames.Settings, home, typeof(ButtonFunctional));
            var sound = settings.gameObject.AddComponent<ControlBGSound>()
                .Set("masterMixer", musicMixer).Set("musicMixer", musicMixer).Set("effectMixer", fxMixer);
            HomeSlider("MusicSlider", settings, WordNames.Music).onValueChanged.AddListener(sound.SetMusicVolume);
            HomeSlider("EffectsSlider", settings, WordNames.Effects).onValueChanged.AddListener(sound.SetFxVolume);
            Build.Label("LanguageLabel", settings, WordNames.Language);
            foreach (Languages language in new[] { Languages.English, Languages.French, Languages.Swedish, Languages.China })
            {
                GameObject button = Build.WordButton(language + "Button", settings, WordNames.None, typeof(SimpleButtonComponent), typeof(UIAudioModule), typeof(SetLanguageButton));
                button.GetComponent<SetLanguageButton>().Set("language", language);
                button.GetComponentInChildren<UITextComponent>().Set("_textContent", language.ToString());
            }

            HomeWindow("CoinStore", "CoinStoreButton", WordNames.None, home, typeof(CoinStoreButton));

            // Nickname prompt, shown until a name is given (then destroyed on each start).
            GameObject prompt = Build.Ui("NickNamePrompt", canvas, typeof(ZoomInOutModule), typeof(UIZoomInOutComponent));
            HomeZoom(prompt, true);
            var nameField = Build.Ui("NickNameField", prompt.transform, typeof(InputField)).GetComponent<InputField>();
            Build.WordButton("SaveButton", prompt.transform, WordNames.Save, Build.Lit(typeof(SimpleButtonComponent), typeof(UpdateUserNickNameButton)))
                .GetComponent<UpdateUserNickNameButton>().Set("userNikNameField", nameField);

            BuildQuitDialog(canvas);
        }

        /// <summary>The scene's canvas: Canvas and UiCanvas on a 1920x1080 RectTransform.</summary>
        internal static Transform HomeCanvas()
        {
            GameObject canvas = Build.Ui("Canvas", null, typeof(Canvas), typeof(UiCanvas));
            ((RectTransform)canvas.transform).sizeDelta = new Vector2(1920, 1080);
            return canvas.transform;
        }

        /// <summary>
        /// The quit dialog (Escape), shared by the home and level scenes. Escape is read by the
        /// InputSettings kept from scene 0; the buttons need a UIAudioSource in the scene.
        /// </summary>
        internal static void BuildQuitDialog(Transform canvas)
        {
            GameObject dialog = Build.Ui("QuitDialog", canvas, typeof(ZoomInOutModule), typeof(UIZoomInOutComponent), typeof(ApplicaleCloseWindow));
            HomeZoom(dialog, false);
            Build.Label("QuitLabel", dialog.transform, WordNames.Quit);
            Build.WordButton("YesButton", dialog.transform, WordNames.Yes, typeof(SimpleButtonComponent), typeof(UIAudioModule), typeof(Yes));
            Build.WordButton("NoButton", dialog.transform, WordNames.No, typeof(SimpleButtonComponent), typeof(UIAudioModule), typeof(No));
        }

        /// <summary>A screen (UIAnimationModel, off screen at first) and the button that swipes it in.</summary>
        static Transform HomeWindow(string window, string button, WordNames word, Transform parent, Type action)
        {
            GameObject screen = Build.Ui(window, parent, typeof(UIAnimationModel));
            Build.WordButton(button, parent, word, Build.Lit(typeof(UIAnimationButtonComponent), action))
                .GetComponent<UIAnimationButtonComponent>().SwipeInWindow = screen.GetComponent<UIAnimationModel>();
            return screen.transform;
        }

        static void HomeZoom(GameObject window, bool shown)
        {
            var module = window.GetComponent<ZoomInOutModule>().Set("ZoomInOnStart", shown);
            window.GetComponent<UIZoomInOutComponent>().Set("zoomInModul", module).Set("zoomOutModul", module).Set("ZoomInOnStart", shown);
        }

        /// <summary>A volume slider in decibels (-80 to 0) with its label.</summary>
        static Slider HomeSlider(string name, Transform parent, WordNames word)
        {
            GameObject slider = Build.Ui(name, parent, typeof(Image), typeof(Slider), typeof(SliderComponent));
            slider.GetComponent<SliderComponent>().Set("fill", slider.GetComponent<Image>());
            Build.Label(name + "Label", slider.transform, word);
            var control = slider.GetComponent<Slider>();
            control.minValue = -80;
            control.maxValue = 0;
            return control;
        }
    }
}
