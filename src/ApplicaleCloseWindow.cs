/*
 * Opens and closes the quit-confirmation window by zooming it in and out. Escape with true zooms
 * it in and disables the escape button. Escape with false, or a press of No, zooms it out.
 * No.ButtonAction re-enables the escape button afterwards.
 */
using UnityEngine;

public class ApplicaleCloseWindow : StructuredBehaviour
{
    #region Private Variables

    private UIZoomInOutComponent zoomComponent;

    #endregion

    #region Collect Variables

    public override void CollectComponent()
    {
        base.CollectComponent();
        zoomComponent = GetComponent<UIZoomInOutComponent>();
    }

    #endregion

    #region Events Subscriber

    public override void AddListners()
    {
        base.AddListners();
        No.OnNoButtonPressed += HandleOnNoButtonPressed;
        InputSettings.OnEscapeButtonDown += HandleOnEscapeButtonDown;
    }

    public override void RemoveListners()
    {
        base.RemoveListners();
        No.OnNoButtonPressed -= HandleOnNoButtonPressed;
        InputSettings.OnEscapeButtonDown -= HandleOnEscapeButtonDown;
    } 

    #endregion


    #region Private Methods

    private void UpdateUI()
    {
        zoomComponent.zoomInModul.ZoomOut();
    }

    private void UpdateUI(bool state)
    {
        if (state)
        {
            // Escape is disabled while the window is open, so a second Escape press cannot
            // re-trigger it; No and Yes both set it back to Enable.
            InputSettings.Instance.EscapeButton = Ability.Disable;
            zoomComponent.zoomInModul.ZoomIn();
        }
        else
        {
            UpdateUI();
        }
    }

    #endregion

    #region Event listener

    private void HandleOnNoButtonPressed(GamePlayingState state)
    {
        UpdateUI();
    }

    private void HandleOnEscapeButtonDown(bool state)
    {
        UpdateUI(state);
    }

    #endregion

}
