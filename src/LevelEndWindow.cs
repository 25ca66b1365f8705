using UnityEngine;

/// <summary>
/// Base of the level-end window's buttons: a click plays the click sound, then runs ButtonAction,
/// which each button overrides with its own job.
/// </summary>
public class LevelEndWindow : StructuredBehaviour
{
    private SimpleButtonComponent button;
    private UIAudioModule uiAudioModule;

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

    public virtual void ButtonAction()
    {
        uiAudioModule.ClickSound();
    }

    #endregion
}
