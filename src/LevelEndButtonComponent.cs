/*
 * Shows the right buttons on the level-end window for each exit state, then fades its canvas in.
 * Resume, Next and Refill are toggled as a set. ArcherGotKilled shows none of them, and any state
 * not listed changes nothing. LevelEndMainNode sets the state a short delay after the level ends.
 */
using UnityEngine;

public class LevelEndButtonComponent : StructuredBehaviour
{

    private UiFadeINOutComponent uiFadeInOutComponent;
   
    private LevelENdNextButton nextButton;
    
    private LevelEndResumeButton resumeButton;
    
    private LevelEndRefillButton refillButton;
    
    private LevelEndReplayButton replayButton;

    private LevelExitStates _levelExitState;
    public LevelExitStates LevelExitState
    {
        get
        {
            return _levelExitState;
        }
        set
        {
            SetExitState(value);
        }
    }

    #region Collect Variable

    public override void CollectComponent()
    {
        base.CollectComponent();
        uiFadeInOutComponent = GetComponent<UiFadeINOutComponent>();
        nextButton = GetComponentInChildren<LevelENdNextButton>();
        resumeButton = GetComponentInChildren<LevelEndResumeButton>();
        refillButton = GetComponentInChildren<LevelEndRefillButton>();
    }

    #endregion

    #region Commit Variable

    public override void CommitProperies()
    {
        base.CommitProperies();
        // The canvas is faded out at commit time, so the buttons start hidden until a state is
        // set.
        uiFadeInOutComponent.FadeInCanvas.FadeOut();
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// This function checks how the level ended and based on
    /// the factor of exit the corresponding end window para
    /// meter is set and also the buttons
    /// </summary>
    /// <param name="state">this holds the condition of the level end state</param>
    private void SetExitState(LevelExitStates state)
    {
        // Sucessful and SessionFinished share the winning layout; Pause shows Resume and
        // OutOfArrow shows Refill.
        if (state == LevelExitStates.ArcherGotKilled)
        {
            FadeInArcherGotKilled();
        }
        else if (state == LevelExitStates.OutOfArrow)
        {
            FadeInOnOutOfArrow();
        }
        else if(state == LevelExitStates.Pause)
        {
            FadeInPauseWindow();
        }
        else if(state == LevelExitStates.Sucessful || state == LevelExitStates.SessionFinished)
        {
            FadeInWinningWindow();
        }
    }

    /// <summary>
    /// Each layout sets all three buttons explicitly, so a button from an earlier state never stays
    /// visible.
    /// </summary>
    private void FadeInWinningWindow()
    {
        resumeButton.gameObject.SetActive(false);
        nextButton.gameObject.SetActive(true);
        refillButton.gameObject.SetActive(false);
        uiFadeInOutComponent.FadeInCanvas.FadeIn();
    }
    
    private void FadeInPauseWindow()
    {
        resumeButton.gameObject.SetActive(true);
        nextButton.gameObject.SetActive(false);
        refillButton.gameObject.SetActive(false);
        uiFadeInOutComponent.FadeInCanvas.FadeIn();
    }
    
    private void FadeInArcherGotKilled()
    {
        resumeButton.gameObject.SetActive(false);
        nextButton.gameObject.SetActive(false);
        refillButton.gameObject.SetActive(false);
        // Only the buttons without state logic, such as Home and Replay, remain for a killed
        // archer.
        uiFadeInOutComponent.FadeInCanvas.FadeIn();
    }

    private void FadeInOnOutOfArrow()
    {
        resumeButton.gameObject.SetActive(false);
        nextButton.gameObject.SetActive(false);
        refillButton.gameObject.SetActive(true);
        uiFadeInOutComponent.FadeInCanvas.FadeIn();
    }

    #endregion

}
