/*
 * Base class for option buttons that show an AssetData. CommitProperies caches the component's
 * asset, and a click broadcasts it through OnOptionButtonPress. A BuyButton.OnBuyItem listener
 * handles successful purchases: the bought asset's entry in the shared arrow or bow list gets its
 * count raised by the purchased units and is unlocked, and the display is refreshed. Subclasses
 * override ButtonCall, the dispatch or the listener methods to change this flow.
 */
using System.Linq;
using UnityEngine;

public class OptionButtons : StructuredBehaviour
{
    public delegate void OptionButtonPressed(AssetData data);
    public static event OptionButtonPressed OnOptionButtonPress;
    [SerializeField] protected UiHeilightComponent UiHilightComponent;
    protected SimpleButtonComponent Button;
    [SerializeField] protected UIAudioModule UiAudioModule;
    [SerializeField] protected OptionButtonComponent OptionButtonComponent;
    protected AssetData dataInButton;
    /// <summary>
    /// Values fetched here replace any inspector values for the highlight, audio and option
    /// components.
    /// </summary>
    public override void CollectComponent()
    {
        base.CollectComponent();
        Button = GetComponent<SimpleButtonComponent>();
        UiHilightComponent = GetComponent<UiHeilightComponent>();
        OptionButtonComponent = GetComponent<OptionButtonComponent>();
        UiAudioModule = GetComponent<UIAudioModule>();
    }
    public override void AddListners()
    {
        base.AddListners();
        Button.OnClick += ButtonCall;
        BuyButton.OnBuyItem += HandleOnBuyItem;
    }
    public override void RemoveListners()
    {
        base.RemoveListners();
        Button.OnClick -= ButtonCall;
        BuyButton.OnBuyItem -= HandleOnBuyItem;
    }
    public override void CommitProperies()
    {
        base.CommitProperies();
        // Reads OptionButtonComponent, so CollectComponent must have run first.
        dataInButton = OptionButtonComponent.Data;
    }
    protected virtual void ButtonCall()
    {
        UiHilightComponent.SwitchHeilight();
        UiAudioModule.ClickSound();
        DispatchOnOptionButtonChanged(dataInButton);
    }
    protected virtual void DispatchOnOptionButtonChanged(AssetData data)
    {
        OnOptionButtonPress?.Invoke(data);
    }

    private void HandleOnBuyItem(AssetData data, Warnings message)
    {
        AssetData[] assetDatas = null;
        // Every option button receives every buy event; one with no cached asset logs and skips
        // it.
        if (!dataInButton)
        {
            Debug.Log(name + data.Name);
            return;
        }
        if (message == Warnings.BuySuccessful)
        {
            if (data.Name == dataInButton.Name)
            {
                if (data.assetType == AssetType.Arrow)
                {
                    assetDatas = ArcheryAppData.ArcheryData.Instance.Arrows;
                }
                else if (data.assetType == AssetType.Bow)
                {
                    assetDatas = ArcheryAppData.ArcheryData.Instance.Bows;
                }
                int previouseCount = data.Count;
                // E.g. Count 3 and Units 5 give a new count of 8.
                int nuwCount = data.Units + previouseCount;
                // A bought asset is unlocked.
                bool Locked = false;
                // Matches by name in the shared list, so the stored entry is updated; First throws
                // if no entry has that name.
                var _BuyedData = assetDatas.First(item => item.Name == data.Name);
                _BuyedData.Count = nuwCount;
                _BuyedData.Locked = Locked;
                OptionButtonComponent.SetCount(previouseCount, nuwCount).SetLock(Locked);
            }
        }
    }
}
