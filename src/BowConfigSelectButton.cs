/*
 * One option in the bow selection, holding the AssetData it stands for. A click zooms the option
 * out, raises the static OnBowConfigOptionButtonPressed with that data and plays the click sound.
 * It then stores the bow's Name as the configured bow in ArcheryData.
 */
using ArcheryAppData;
using UnityEngine;
using UnityEngine.UI;
public class BowConfigSelectButton : StructuredBehaviour
{
    private SimpleButtonComponent button;
    private UIZoomInOutComponent zoomInOutModule;
    private UIAudioModule uiAudioModule;
    [SerializeField]
    public AssetData data;
    public delegate void BowConfigOptionButtonPressd(AssetData data);
    public static event BowConfigOptionButtonPressd OnBowConfigOptionButtonPressed;

    public override void CollectComponent()
    {
        base.CollectComponent();
        button = GetComponent<SimpleButtonComponent>();
        zoomInOutModule = GetComponent<UIZoomInOutComponent>();
        uiAudioModule = GetComponent<UIAudioModule>();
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

    private void DipatchOnBowConfigOptionButtonPressed(AssetData data)
    {
        OnBowConfigOptionButtonPressed?.Invoke(data);
    }

    private void ButtonAction()
    {
        zoomInOutModule.ZoomOut();
        DipatchOnBowConfigOptionButtonPressed(data);
        uiAudioModule.ClickSound();
        // This runs after the event, so listeners such as BowConfigButton update their sprite
        // before the choice is stored. Like the dispatch above, it needs data to be set.
        ArcheryData.Instance.SetConfiguredBow(data.Name);
    }
}
