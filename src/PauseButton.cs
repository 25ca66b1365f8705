using UnityEngine;

/// <summary>
/// HUD pause button. A click pauses the game, or resumes it when already paused; the level-end
/// window's Resume button resumes it too. Listeners hear the new state through OnPauseGame.
/// </summary>
public class PauseButton : StructuredBehaviour
{
    #region Delegates

    public delegate void PauseGame(GamePlayingState state);

    #endregion

    #region Events

    public static event PauseGame OnPauseGame;

    #endregion

    #region Private Variables

    private SimpleButtonComponent button;
    private UIAudioModule uiAudioModule;
    private GamePlayingState gameState = GamePlayingState.Resumed;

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
        LevelEndResumeButton.OnResumeButtoPressed += HandleOnResumeButtoPressed;
    }

    public override void RemoveListners()
    {
        base.RemoveListners();
        button.OnClick -= ButtonAction;
        LevelEndResumeButton.OnResumeButtoPressed -= HandleOnResumeButtoPressed;
    }

    #endregion

    #region Event Listeners

    private void ButtonAction()
    {
        uiAudioModule.ClickSound();
        if (gameState == GamePlayingState.Paused)
        {
            DispatchOnPauseGame(GamePlayingState.Resumed);
        }
        else
        {
            DispatchOnPauseGame(GamePlayingState.Paused);
        }
    }

    /// <summary>
    /// Resume only means something while paused; otherwise the window would be toggled again.
    /// </summary>
    private void HandleOnResumeButtoPressed()
    {
        if (gameState == GamePlayingState.Paused)
        {
            DispatchOnPauseGame(GamePlayingState.Resumed);
        }
    }

    #endregion

    #region Event Dispatch

    private void DispatchOnPauseGame(GamePlayingState state)
    {
        // The state is stored before listeners hear it, so a listener reading back sees the new one.
        gameState = state;
        OnPauseGame?.Invoke(state);
    }

    #endregion
}
