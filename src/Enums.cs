/// <summary>
/// Declares enums and small interfaces shared across the game: animation clips, UI and scene object
/// names, shop and combat values, sessions, languages and localization keys. Most enums begin with
/// None or Null, so their default value 0 means unset. A few values carry meaning: Side uses signs
/// for opposite directions, and ZombiOrgans values are damage amounts. The order of Sessions
/// matters because ArcheryData indexes finished levels by (int)Sessions and advances to the next
/// session with Session++.
/// </summary>
public enum Animations{ 
    idle,
    walk,
    running02,
    agonizing,
    attack,
    death,
    hit,
    hitreaction
};
public enum ObjectNmaes
{
    None,
    MainButton,
    Settings_Button,
    ViewBox_AB_OptionsButton,
    ViewBox_Box,
    ViewBox_Box_Outline,
    ViewBox_BuyButton,
    ViewBox_ScoreBox_BG,
    VIewBox_Scroll,
    ViewBox_ScrollOptionButton,
    Config_Arrow_Button,
    Config_Arrow_options_static,
    Config_BowConfig_Button,
    Config_Refill_Button,
    Config_Scroll_01,
    Config_Scroll_02,
    Config_Top_OptionBox_Button,
    Config_UnlockedBow_BG,
    Level_LoadedArrow_Button,
    Level_ScoreBox,
    ViewBox_WholeScroll,
    ViewBox_ScrollBG,
    ViewBox_ScrollOptionButton_Bow,
    ViewBox_ScrollOptionButton_Arrow,
    Config_BowSelection_Button,
    ViewBox_DummyViewBox,
    Canvas_BG,
    Canvas_FadeBG,
    Slider_Background,
    Slider_Selected,
    Slider_Knob,
    General_Box1,
    General_Box2,
    General_Box3,
    PlaceHolderField,
    ClickEffect,
    LevelScrollBase,
    LevelScrollButton,
    General_Box4,
    CloseIcon,
    Lock,
    Pause,
}
public enum ButtonHeilightState{
    Null,
    Heilighted,
    Normal
}
/// <summary>
/// Opposite sides are negatives of each other, so negating the int value flips the side: Right 1
/// becomes -1, which is Left, and Top 2 becomes -2, which is Down.
/// </summary>
public enum Side{
    Right = 1,
    Left = -1,
    Top = 2,
    Down = -2
}
public enum Ability{
    None,
    Disable,
    Enable
}

public enum AxisOptions
{
    Both,
    Horizontal,
    Vertical
}
public enum JoystickType
{
    Fixed,
    Floating,
    Dynamic
}
public enum SceneObjectNames{
    None,
    SimpleWall_1X,
    SimpleWall_2X,
    SimpleWall_3X,
    SimpleWall_4X,
    SimpleWall_5X,
    ConcaveCorner,
    ConvexCorner,
    SimplePipe_1X,
    SimplePipe_2X,
    WeldPipe,
    GroundBlock_1X,
    GroundBlock_2X,
    GroundBlock_3X,
    GroundBlock_4X,
    GroundBlock_5X,
    Estinguisher,
    WallWithDoor,
    SignBoard,
    SimpleElbow_2X,
    TreeBulgy1,
    TreeBulgy2,
    TreeMpopla,
    RoadStar,
    Road_4X,
    LightPole,
    HugeBuilding,
    Area_19,
    Area_59,
    OpenEnv,
    Target,
    Archer,
    OfficeChair,
    Desk_01,
    Area19_L_1_Path,
    Area19_L_2_Path,
    Area19_L_3_Path,
    Area19_L_4_Path,
    Area19_L_5_Path,
    Area19_L_6_Path,
    Area19_L_7_Path,
    Area19_L_8_Path,
    Area19_L_9_Path,
    WindowWall,
    OfficeDesk,
    PrinterDesk,
    OpenableDoor,
    Microscope
}
public enum BowMaterials{
    None,
    NormalWood,
    Ironwood,
    Iron,
    Steel
}
public enum ObstacleType{
    None,
    VisionBlocker,
    Blastable,
    Gasable,
    Acidic
}
public enum ObstaclePlace{
    None,
    Wall,
    Celling,
    Ground
}
public enum Graphics{
    None,
    VeryBasic,
    Basic,
    Moderate,
    Heigh,
    SuperHeigh
}
public enum AssetType{
    Arrow,
    Bow
}
/// <summary>
/// Height, Width and the two position properties can be read and written. DoRectAncheredPosition is
/// set-only and Rect is read-only.
/// </summary>
public interface IUIComponent
{
    float Height { get; set; }
    float Width { get; set; }
    UnityEngine.Vector3 RectLocalPosition { get; set; }
    UnityEngine.Vector3 RectAncheredPosition { get; set; }
    UnityEngine.Vector3 DoRectAncheredPosition { set;}
    UnityEngine.RectTransform Rect { get; }
}
public enum CoinType
{
    Null,
    Silver,
    Gold,
    Rubby,
    Main,
}
public enum ConfigType{
    Null,
    General,
    Smoke,
    Blast,
    Freeze,
    EleCurrent,
    Moderate,
    Fire

}
public enum EffectType{
    OneDegreeFire,
    OneDegreeSmoke,
    OneDegreeCurrent,
    ExplodeOnImpact
}
public enum Area_19LevelNames{
    LevelA_01,
    LevelA_02,
    LevelA_03,
    LevelA_04,
    LevelA_05,
    LevelA_06,
    LevelA_07,
    LevelA_08,
    LevelA_09
}
public enum PracticeLevelNames{
    Level_01,
    Level_02,
    Level_03,
    Level_04,
    Level_05,
    Level_06,
    Level_07,
    Level_08,
    Level_09,
}
public enum Area_56LevelNames{
    Level_01,
    Level_02,
    Level_03,
    Level_04,
    Level_05,
    Level_06,
    Level_07,
    Level_08,
    Level_09,
}
public interface IUITextComponent{
    UnityEngine.UI.Text Text{ get;}
}

/// <summary>
/// Null is 0, so an unassigned exit state reads as Null rather than as a real outcome.
/// </summary>
public enum LevelExitStates{
    Null,
    Sucessful,
    Lost,
    Pause,
    Broken,
    SessionFinished,
    ArcherGotKilled,
    OutOfArrow
}

public interface IArrowShots
{
    int NormalArrowShots { get; set; }
    int SpecialArrowShots { get; set; }
}

public enum GamePlayingState{
    None,
    Paused,
    Resumed
}
/// <summary>
/// Declaration order is used as data. Practice 0 through Area_99 3 index
/// FinishedLevels.Sessionwise, and finishing the last level of a session moves to the next value,
/// so Area_19 leads to Area_56.
/// </summary>
public enum Sessions
{
    Practice,
    Area_19,
    Area_56,
    Area_99
}
/// <summary>
/// None is 0, the default for ArcherySoundData's language field. Setting the language to its
/// current value is ignored by SetLanguage, so the first real choice always loads a library and a
/// font.
/// </summary>
public enum Languages
{
    None,
    English,
    Marathi,
    Hindi,
    China,
    Jarman,
    Swedish,
    Japanese,
    French,
    Spanish
}

public enum MaskObject
{
    None,
    ChalaneBT,
    BlackSmithBT,
    LevelsScroll,
    MainArrowBT,
    MainBowBT,
    OptionsScroll,
    BuyBT,
    BlackSmithPLayBT,
    BowOptionBT,
    ArrowOptionBT,
    RefillBT,
    PlayBT,
    UnlockedBowsBT
}

public enum ZombiType
{
    General,
    PowerFull
}
/// <summary>
/// The (int) value of an organ is the extra damage an arrow does when it strikes that body part
/// (ZombiBodyPart passes it to Zombi.Impact).
/// </summary>
public enum ZombiOrgans
{
    Hand = 5,
    Leg = 10,
    Body = 15,
    Heart = 25,
    Head = 50
}
/// <summary>
/// Outcome of a purchase in the blacksmith shop (BuyButton).
/// </summary>
public enum Warnings
{
    BuySuccessful,
    AllredayBaught,
    InsufficientCoins
}
/// <summary>
/// Keys of the localized words in a WordLibrary. None is 0, so an unassigned word field shows its
/// literal text (UITextComponent).
/// </summary>
public enum WordNames
{
    None,
    GamePlayPart_01,
    GamePlayPart_02,
    Play,
    Back,
    Buy,
    Refill,
    Next,
    Replay,
    Home,
    Resume,
    Yes,
    No,
    Continue,
    Skip,
    Arrows,
    Bows,
    Challenges,
    Practice,
    Statistics,
    Settings,
    Music,
    Effects,
    Language,
    Save,
    Quit
}
public enum SoundNames
{
    ButtonClick,
    Blinck
}
/// <summary>
/// Highlight family of a button: highlighting one button clears the others of its family
/// (UiHeilightComponent). Orphan is the default.
/// </summary>
public enum UiFamilyEnum
{
    Orphan,
    ArrowFamily,
    BowFamily
}
