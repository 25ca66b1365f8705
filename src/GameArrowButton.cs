/*
 * Drives one arrow-type button in the game HUD, keyed by the Name of its asset data. It keeps a
 * local installed count, lowered on each MainArcher arrow load of this type and replaced by a
 * video reward. It shows warning, blink or select highlights. It raises static events when this
 * arrow is chosen, when its bag is empty, and when MainArcher switches to no arrow at all.
 */
using ArcheryAppData;
using UnityEngine;

public class GameArrowButton : StructuredBehaviour
{
    #region Delegates

    public delegate void SpecifyArrow(AssetData data);
    public delegate void ArrowBagEmpty(AssetData data);
    public delegate void AllArrowBagsEmpty();

    #endregion

    #region Events

    public static event SpecifyArrow OnSpecifyArrow;
    public static event ArrowBagEmpty OnArrowBagEmpty;
    public static event AllArrowBagsEmpty OnAllArrowBagsEmpty;

    #endregion

    #region Private Variables

    /// <summary>
    /// Local copy of the installed count: CommitProperies sets it, each matching load lowers it and
    /// an earned reward replaces it.
    /// </summary>
    private int installedArrowTrack;
    private SimpleButtonComponent button;
    private OptionButtonComponent LoadArrowComponent;
    private UiHeilightComponent uiHeilightComponent;
    private UpdateCountInData updateInstalledArrow;
    private WarningArrowButton warningArrowButton;
    private UIAudioModule uiAudioModule;

    #endregion

    #region Collect Variables

    public override void CollectComponent()
    {
        base.CollectComponent();
        button = GetComponent<SimpleButtonComponent>();
        LoadArrowComponent = GetComponent<OptionButtonComponent>();
        uiHeilightComponent = GetComponent<UiHeilightComponent>();
        updateInstalledArrow = GetComponentInParent<UpdateCountInData>();
        warningArrowButton = GetComponentInChildren<WarningArrowButton>();
        uiAudioModule = GetComponent<UIAudioModule>();
    }

    #endregion

    #region Commit Properties

    public override void CommitProperies()
    {
        base.CommitProperies();
        warningArrowButton.data = LoadArrowComponent.Data;
        installedArrowTrack = LoadArrowComponent.Data.InstalledCount;
        // A type that starts with none installed shows its warning highlight and warning button
        // from the start.
        if (LoadArrowComponent.Data.InstalledCount <= 0)
        {
            uiHeilightComponent.SwitchWarningHeilight();
            warningArrowButton.ActivateButton = true;
        }
    }

    public override void LateCommitProperies()
    {
        base.LateCommitProperies();
        
    }

    #endregion

    #region Events Subscriber

    public override void AddListners()
    {
        base.AddListners();
        button.OnClick += ButtonAction;
        MainArcher.OnArrowLoad += HandleOnArrowLoad;
        MainArcher.OnArrowSwitch += HandleOnArrowSwitch;
        EarnArrowByVideoButton.OnEarnArrowButtonPressed += HandleOnEarnArrowButtonPressed;
    }

    public override void RemoveListners()
    {
        base.RemoveListners();
        button.OnClick -= ButtonAction;
        MainArcher.OnArrowLoad -= HandleOnArrowLoad;
        MainArcher.OnArrowSwitch -= HandleOnArrowSwitch;
        EarnArrowByVideoButton.OnEarnArrowButtonPressed -= HandleOnEarnArrowButtonPressed;
    }

    #endregion

    #region Event Listners

    private void ButtonAction()
    {
        uiAudioModule.ClickSound();
        // Selection needs at least one arrow left; otherwise the button only blinks.
        if (LoadArrowComponent.GetRemainingInstalledCount() > 0)
        {
            DispatchOSpecifyArrow(LoadArrowComponent.Data);
        }
        else
        {
            uiHeilightComponent.SwitchBlinkedHeilight();
        }
    }

    private void HandleOnArrowLoad(AssetData data)
    {
        // Loads of other arrow types are ignored, since every button hears every load.
        if (data.Name == LoadArrowComponent.Data.Name)
        {
            // The count drops only while arrows remain; for example, with one left a load writes
            // 0. The next load of this type sees none left and raises the empty warning instead.
            if (LoadArrowComponent.GetRemainingInstalledCount() > 0)
            {
                installedArrowTrack--;
                LoadArrowComponent.SetInstalledCount(installedArrowTrack);
            }
            else
            {
                uiHeilightComponent.SwitchWarningHeilight();
                warningArrowButton.ActivateButton = true;
                DispatchOnArrowBagEmpty(LoadArrowComponent.Data);
            }
        }
    }
    
    private void HandleOnArrowSwitch(ArrowComponent arrow)
    {
      
        // A null arrow means MainArcher had nothing to switch to, which is reported as every bag
        // being empty.
        if (arrow)
        {
            if (arrow.arrowData.Name == LoadArrowComponent.Data.Name)
            {
                uiHeilightComponent.SwitchHeilight();
            }
        }
        else
        {
            DispatchOnAllArrowBagsEmpty();
        }
    }
    
    private void HandleOnEarnArrowButtonPressed(AssetData data, int arrows)
    {
        if (data.Name == LoadArrowComponent.Data.Name)
        {
            // The reward sets the count to the earned number rather than adding to it, and the
            // tracking copy is reset to match.
            LoadArrowComponent.SetInstalledCount(arrows);
            installedArrowTrack = arrows;

            warningArrowButton.ActivateButton = false;
            uiHeilightComponent.RemoveWarningHilightButton();

            // The refilled arrow is selected straight away, just like a normal click.
            DispatchOSpecifyArrow(data);
        }
    }
    
    #endregion

    #region Event Dispatchers

    public void DispatchOSpecifyArrow(AssetData data)
    {
        OnSpecifyArrow?.Invoke(data);
        uiHeilightComponent.SwitchHeilight();
    }

    private void DispatchOnArrowBagEmpty(AssetData data)
    {
        // Installed counts are saved through the parent's UpdateCountInData before listeners hear
        // about the empty bag.
        updateInstalledArrow.UpdateInstalledArrow();
        OnArrowBagEmpty?.Invoke(data);
    }

    private void DispatchOnAllArrowBagsEmpty()
    {
        OnAllArrowBagsEmpty?.Invoke();
    }

    #endregion

}
