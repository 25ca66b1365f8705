/*
 * Turns a click on the animated button into the static OnPlayButtonPressed event, which carries
 * the bow asset to play with. The listener is added and removed alongside the base listener
 * lifecycle.
 */
using ArcheryAppData;
using System.Linq;
using UnityEngine;

public class PlayButton : StructuredBehaviour
{

    public delegate void OnPlayButton(AssetData data);
    public static event OnPlayButton OnPlayButtonPressed;


    private UIAnimationButtonComponent UiAnimationModule;
    private UiHeilightComponent UiHeilightComponent;
    private UIAudioModule UiAudioModule;
    [SerializeField]
    private AssetData data;
    public override void CollectComponent()
    {
        base.CollectComponent();
        UiAnimationModule = GetComponent<UIAnimationButtonComponent>();
        UiHeilightComponent = GetComponent<UiHeilightComponent>();
        UiAudioModule = GetComponent<UIAudioModule>();
    }

    public override void AddListners()
    {
        base.AddListners();
        UiAnimationModule.OnClick += ButtonAction;
    }

    public override void RemoveListners()
    {
        base.RemoveListners();
        UiAnimationModule.OnClick -= ButtonAction;
    }
    /// <summary>
    /// Plays the swipe, highlight and click sound first. If a bow name is configured, the matching
    /// asset from ArcheryData's bow list replaces the serialized data; otherwise the serialized
    /// data is sent as is.
    /// </summary>
    private void ButtonAction()
    {
        UiAnimationModule.SwipeInScreen();
        UiHeilightComponent.SwitchHeilight();
        UiAudioModule.ClickSound();
       if(!string.IsNullOrEmpty(ArcheryData.Instance.PlayerVO.ConfiguredBow))
        data = ArcheryData.Instance.Bows.First(Item => Item.Name == ArcheryData.Instance.PlayerVO.ConfiguredBow); 
        DispatchOnPlayButtonPressed(data);
    }
    private void DispatchOnPlayButtonPressed(AssetData data)
    {
        OnPlayButtonPressed?.Invoke(data);
    }
}
