using ArcheryAppData;
using UnityEngine;

/// <summary>
/// Switches the game to this button's language: ArcherySoundData takes the language's words and
/// font, then OnLanguageChange tells the texts to show them.
/// </summary>
public class SetLanguageButton : StructuredBehaviour
{
    #region Delegates

    public delegate void LanguageChange(Languages language);

    #endregion

    #region Events

    public static event LanguageChange OnLanguageChange;

    #endregion

    #region Serialize Variables

    [SerializeField]
    private Languages language;

    #endregion

    #region Private Variables

    private SimpleButtonComponent button;
    private UIAudioModule uiAudioModule;

    #endregion

    #region Collect Variables

    public override void CollectComponent()
    {
        base.CollectComponent();
        button = GetComponent<SimpleButtonComponent>();
        uiAudioModule = GetComponent<UIAudioModule>();
    }

    #endregion

    #region Events Subscriber

    public override void AddListners()
    {
        base.AddListners();
        button.OnClick += ButtonAction;
    }

    public override void RemoveListners()
    {
        base.RemoveListners();
        button.OnClick -= ButtonAction;
    }

    #endregion

    #region Event Listener

    private void ButtonAction()
    {
        uiAudioModule.ClickSound();
        // Set first, so listeners find the new word library and font in place.
        ArcherySoundData.Instance.Language = language;
        DispatchOnLanguageChange(language);
    }

    #endregion

    #region Event Dispatch

    private void DispatchOnLanguageChange(Languages value)
    {
        OnLanguageChange?.Invoke(value);
    }

    #endregion
}
