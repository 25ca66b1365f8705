/*
 * Handles the Yes button of the quit-confirmation window: it saves game data and re-enables escape
 * input. It then disposes the default Firebase app and quits.
 */
using Firebase;
using UnityEngine;

public class Yes : StructuredBehaviour
{
    #region Private Variables

    private SimpleButtonComponent button;
    private UIAudioModule uiAudioModule;

    #endregion

    #region Loading Properties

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

    #region Event Listners

    public virtual void ButtonAction()
    {
        uiAudioModule.ClickSound();
        // Saving happens before shutdown so progress is written while the app still runs.
        SavingRules.Instance.SaveGameData();
        InputSettings.Instance.EscapeButton = Ability.Enable;
        FirebaseApp.DefaultInstance.Dispose();
        // Application.Quit is ignored when running in the Unity editor.
        Application.Quit();
    }

    #endregion

}
