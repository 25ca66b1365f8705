using System.Linq;
using UnityEngine;

/// <summary>
/// Opens the refill window on the screen-space-camera canvas.
/// </summary>
public class LevelEndRefillButton : LevelEndWindow
{
    #region Serialize Variables

    [SerializeField]
    private RefillWindowComponent refillWindow;
    private Canvas MainCanvas;

    #endregion

    #region Collect Variables

    public override void CollectComponent()
    {
        base.CollectComponent();
        var canvases = FindObjectsOfType<Canvas>();
        // Throws if no canvas uses ScreenSpaceCamera; if several do, the first one found is used.
        MainCanvas = canvases.First((Item) => Item.renderMode == RenderMode.ScreenSpaceCamera);
    }

    #endregion

    #region Event Listener

    public override void ButtonAction()
    {
        base.ButtonAction();
        // A warning button may have left its arrow on the window; from here every arrow is refilled.
        refillWindow.Data = null;
        Instantiate(refillWindow, MainCanvas.transform);
    }

    #endregion

}
