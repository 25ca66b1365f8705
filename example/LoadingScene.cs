// Scene 0, Loading: the managers kept across scenes and the login panel.
using ArcheryAppData;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// Makes one Managers object that carries the cross-scene components, fills ArcheryData and
        /// ArcherySoundData with the asset tables, and then builds the login canvas. The login
        /// buttons are wired to methods on the two login components.
        /// </summary>
        static void BuildLoading()
        {
            // Made first, so the language is chosen (LoadHomeScene's Awake) before any text wakes.
            GameObject managers = Build.Make("Managers", null, typeof(DoNotDestroy), typeof(ArcheryData),
                typeof(ArcherySoundData), typeof(DataHandler), typeof(UserLogin), typeof(LoadHomeScene), typeof(InputSettings));
            // Each Set is chained on the value the previous Set returned. Asset tables, the player
            // template and the session score levels go into ArcheryData here, while the scene is
            // being built.
            managers.GetComponent<ArcheryData>()
                .Set("_arrows", GameAssets.Arrows)
                .Set("_bows", GameAssets.Bows)
                .Set("_playerVO", GameAssets.PlayerTemplate())
                .Set("sessionsRequiredScore", SessionLevels())
                .Set("Sprites", GameAssets.Sprites)
                .Set("Button", OptionButtonPrefab());
            managers.GetComponent<ArcherySoundData>()
                .Set("audiLibrary", GameAssets.Audio)
                .Set("Languages", GameAssets.Words)
                .Set("Fonts", GameAssets.Fonts);

            // The panel has its own canvas and carries both LoginCheck and Login. LoginCheck owns
            // the email and password fields and Login owns the archer name, so each button's
            // listener comes from the component that holds its fields.
            Transform panel = Build.Ui("LoginPanel", Build.Ui("LoginCanvas", null, typeof(Canvas)).transform,
                typeof(LoginCheck), typeof(Login)).transform;
            var check = panel.GetComponent<LoginCheck>();
            check.email = Field("EmailField", panel);
            check.password = Field("PasswordField", panel);
            panel.GetComponent<Login>().Set("archerName", Field("ArcherNameField", panel));
            Build.Button("RegisterButton", panel, "Register").GetComponent<Button>().onClick.AddListener(check.RegisterWithEmail);
            Build.Button("SignInButton", panel, "Sign in").GetComponent<Button>().onClick.AddListener(check.LoaginWithEamil);
            // The anonymous button gets a null label. Its text comes from a child UITextComponent
            // set to WordNames.Play, not from a fixed string like "Register" or "Sign in".
            GameObject play = Build.Button("AnonymousButton", panel, null);
            play.GetComponent<Button>().onClick.AddListener(panel.GetComponent<Login>().AnonymousLogin);
            Build.Ui("AnonymousButtonLabel", play.transform, typeof(Text), typeof(UITextComponent))
                .GetComponent<UITextComponent>().WordName = WordNames.Play;
        }

        /// <summary>
        /// Creates a UI object with an InputField under parent and returns that component.
        /// </summary>
        static InputField Field(string name, Transform parent) => Build.Ui(name, parent, typeof(InputField)).GetComponent<InputField>();
    }
}
