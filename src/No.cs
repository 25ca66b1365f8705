/*
 * Handles the No button of the quit-confirmation window. It tracks the latest state from
 * PauseButton, starting at Resumed. On click it passes that state on through OnNoButtonPressed,
 * saves game data and resets escape input. ApplicaleCloseWindow hears the event and zooms the
 * window out.
 */
using UnityEngine;

public class No : StructuredBehaviour
{
    #region delegates

    public delegate void NoButton(GamePlayingState gameState);

    #endregion

    #region Events

    public static event NoButton OnNoButtonPressed;

    #endregion

    #region Private Variables

    private SimpleButtonComponent button;
    private UIAudioModule uiAudioModule;
    private GamePlayingState gameState;

    #endregion

    #region Collect Variables

    public override void CollectComponent()
    {
        base.CollectComponent();
        button = GetComponent<SimpleButtonComponent>();
        uiAudioModule = GetComponent<UIAudioModule>();
        // Resumed is the default until a pause event says otherwise.
        gameState = GamePlayingState.Resumed;
        
    }

    #endregion

    #region Events Subscriber

    public override void AddListners()
    {
        base.AddListners();
        button.OnClick += ButtonAction;
        PauseButton.OnPauseGame += HandleOnPauseGame;
    }

    public override void RemoveListners()
    {
        base.RemoveListners();
        button.OnClick -= ButtonAction;
        PauseButton.OnPauseGame -= HandleOnPauseGame;
    }
    
    #endregion

    #region Event Listeners

    public virtual void ButtonAction()
    {
        uiAudioModule.ClickSound();
        // Listeners get the last pause state, so they can tell whether the game was paused behind
        // the dialog.
        DispatchOnNoButtonPressed(gameState);
        SavingRules.Instance.SaveGameData();
        // Clearing Escape and re-enabling the button undoes the disable done when the window
        // opened.
        InputSettings.Instance.Escape = false;
        InputSettings.Instance.EscapeButton = Ability.Enable;
    }

    private void DispatchOnNoButtonPressed(GamePlayingState gameState)
    {
        OnNoButtonPressed?.Invoke(gameState);
    }

    private void HandleOnPauseGame(GamePlayingState state)
    {
        gameState = state;
    }

    #endregion


}
