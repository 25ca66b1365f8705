/*
 * Opens a refill window for its arrow asset. A click copies data into the window reference and
 * instantiates the window under the first ScreenSpaceCamera canvas in the scene. The button starts
 * deactivated in CollectComponent, and callers enable it through ActivateButton.
 */
using ArcheryAppData;
using System.Linq;
using UnityEngine;

public class WarningArrowButton : StructuredBehaviour
{
    private Canvas MainCanvas;
    private SimpleButtonComponent button;
    [SerializeField]
    private RefillWindowComponent regillWindow;
    [SerializeField]
    private AssetData _data;
    public AssetData data { get => _data; set => _data = value; }
    public bool ActivateButton { set => SetActivation(value); }

    public override void CollectComponent()
    {
        base.CollectComponent();
        button = GetComponent<SimpleButtonComponent>();
        ActivateButton = false;
        Canvas[] canvases = FindObjectsOfType<Canvas>();
        // First throws if no canvas in the scene uses ScreenSpaceCamera.
        MainCanvas = canvases.First(Item => Item.renderMode == RenderMode.ScreenSpaceCamera);
    }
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

    private void ButtonAction()
    {
        // Data is set on the referenced window before instantiating, so the new copy's
        // CollectComponent can pass it on.
        regillWindow.Data = data;
       Instantiate(regillWindow, MainCanvas.transform);
    }

    private void SetActivation(bool value)
    {
        button.Intractive(value);
    }
}
