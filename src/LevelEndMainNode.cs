/*
 * Controls the level-end panel: it zooms in when a level finishes or the game pauses. It sets the
 * exit-state window and stars, then tells the button component the state 0.2 seconds later.
 * zoomState records whether the panel is open. A second pause closes it, as does an arrow refill
 * on the out-of-arrow window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelEndMainNode : StructuredBehaviour
{
    private UIZoomInOutComponent zoomInOutComponent;
    [SerializeField]
    private ExitStateWindow exitStateWindow;
    [SerializeField]
    private StarsComponent starComponent;
    /// <summary>
    /// True while the panel is zoomed in; pause handling and the refill check both read it.
    /// </summary>
    private bool zoomState;

    private LevelEndButtonComponent levelEndButtonComponent;

    #region Collect Variable

    public override void CollectComponent()
    {
        base.CollectComponent();
        zoomInOutComponent = GetComponent<UIZoomInOutComponent>();
        exitStateWindow = GetComponentInChildren<ExitStateWindow>();
        starComponent = GetComponentInChildren<StarsComponent>(); levelEndButtonComponent = GetComponentInChildren<LevelEndButtonComponent>();
    }

    #endregion

    #region Event Subscriber

    public override void AddListners()
    {
        base.AddListners();
        GameScoreBoard.OnLevelFinished += HandleOnLevelFinished;
        PauseButton.OnPauseGame += HandleOnPauseGame;
        EarnArrowByVideoButton.OnEarnArrowButtonPressed += HandleOnEarnArrowButtonPressed;
    }

    public override void RemoveListners()
    {
        base.RemoveListners();
        GameScoreBoard.OnLevelFinished -= HandleOnLevelFinished;
        PauseButton.OnPauseGame -= HandleOnPauseGame;
        EarnArrowByVideoButton.OnEarnArrowButtonPressed -= HandleOnEarnArrowButtonPressed;
    }

    #endregion


    #region Private Methods

    private void OnPauseGame()
    {
        // A pause result carries only the Pause state; the pause branch below gives 0 stars and does
        // not read its LevelScore.
        GameResultVO gameResult = new GameResultVO();
        // Pause toggles the panel: closed opens the pause view, open closes it.
        if (zoomState == false)
        {
            gameResult.ExistState = LevelExitStates.Pause;
            HandleOnLevelFinished(gameResult);
        }
        else
        {
            zoomInOutComponent.ZoomOut();
            zoomState = false;
            // Cancels a pending button update so it cannot land after the panel has closed.
            StopAllCoroutines();
        }
    }

    private void HandleOnLevelFinished(GameResultVO result)
    {
        zoomInOutComponent.ZoomIN();
        zoomState = true;

        if (result.ExistState != LevelExitStates.Pause)
        {
            exitStateWindow.LevelExitState = result.ExistState;
            GiveStar(result.LevelScore.stars);
            // Stopping coroutines first keeps only the newest state's button update; an older
            // pending one would otherwise overwrite it.
            StopAllCoroutines();
            StartCoroutine(AnimateENdWIndow(0.2f, result.ExistState));
        }
        else
        {
            exitStateWindow.LevelExitState = LevelExitStates.Pause;
            GiveStar(0);
            StopAllCoroutines();
            // Pause gets the same 0.2 second delay, with the star row hidden by GiveStar(0).
            StartCoroutine(AnimateENdWIndow(0.2f, LevelExitStates.Pause));
        }
    }

    private IEnumerator AnimateENdWIndow(float time, LevelExitStates state)
    {
        yield return new WaitForSeconds(time);
        levelEndButtonComponent.LevelExitState = state;
    }

    private void GiveStar(int stars)
    {
        // Zero or negative stars hide the whole star row instead of showing an empty one.
        if (stars <= 0)
        {
            starComponent.gameObject.SetActive(false);
        }
        else if (stars > 0)
        {
            starComponent.gameObject.SetActive(true);
            starComponent.GiveStars(stars);
        }
    }

    #endregion

    #region Event Listener

    private void HandleOnPauseGame(GamePlayingState state)
    {
        OnPauseGame();
    }

    /// <summary>
    /// A refill while the window shows OutOfArrow lets the level go on, so the window closes.
    /// </summary>
    private void HandleOnEarnArrowButtonPressed(AssetData data, int arrows)
    {
        if (zoomState && exitStateWindow.LevelExitState == LevelExitStates.OutOfArrow)
        {
            zoomInOutComponent.ZoomOut();
            zoomState = false;
        }
    }

    #endregion

}
