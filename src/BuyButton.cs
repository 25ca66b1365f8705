/*
 * Buys whichever asset was chosen last: assetData is overwritten by each OptionButtons, BowButton
 * or ArrowButton event, so the latest of the three wins. On click, BuyingStatus judges the asset
 * and OnBuyItem reports the asset and verdict to listeners. Only a BuySuccessful verdict deducts
 * the price from ArcheryData's coin total and plays the click highlight and sound. Any other
 * verdict, or no asset at all, gives the blink highlight and sound.
 */
using ArcheryAppData;
using UnityEngine;

public class BuyButton : StructuredBehaviour
{
    private UiHeilightComponent uiHeilightComponent;
    private SimpleButtonComponent button;
    private UIAudioModule uiAudioModule;
    [SerializeField]
    private AssetData assetData;
    private Warnings messageOnBuy;
    public delegate void BuyItem(AssetData data, Warnings message);
    public static event BuyItem OnBuyItem;

    public override void CollectComponent()
    {
        base.CollectComponent();
        uiHeilightComponent = GetComponent<UiHeilightComponent>();
        button = GetComponent<SimpleButtonComponent>();
        uiAudioModule = GetComponent<UIAudioModule>();
    }

    public override void AddListners()
    {
        base.AddListners();
        button.OnClick += ButtonAction;
        OptionButtons.OnOptionButtonPress += HandleOnOptionButtonPress;
        BowButton.OnBowButtonPress += HandleOnBowButtonPressed ;
        ArrowButton.OnArrowButtonPress += HandleOnArrowButtonPressed;
    }

    public override void RemoveListners()
    {
        base.RemoveListners();
        button.OnClick -= ButtonAction;
        OptionButtons.OnOptionButtonPress -= HandleOnOptionButtonPress;
        BowButton.OnBowButtonPress -= HandleOnBowButtonPressed;
        ArrowButton.OnArrowButtonPress -= HandleOnArrowButtonPressed;
    }

    private void ButtonAction()
    {
        if (assetData)
        {
            messageOnBuy = BuyingStatus(assetData);
            // Listeners are told before the coins are deducted, so anything they read from
            // ArcheryData still shows the old balance.
            DispatchOnBuyItem(assetData, messageOnBuy);
            if (messageOnBuy==Warnings.BuySuccessful)
            {
                // For a price of 100 and 250 coins the new total is 150. BuyingStatus has already
                // checked that the balance covers the price.
                ArcheryData.Instance.SetTotalCoins(ArcheryData.Instance.ScoreVO.TotalCoins - assetData.Price);
                uiHeilightComponent.SwitchClickedHeilight();
                uiAudioModule.ClickSound();
            }
            else
            {
                uiHeilightComponent.SwitchBlinkedHeilight();
                uiAudioModule.BlinckedSound();
            } 
        }
        else
        {
            // With no asset chosen the click only blinks, and no OnBuyItem event is raised.
            uiHeilightComponent.SwitchBlinkedHeilight();
            uiAudioModule.BlinckedSound();
        }
      
    }

    /// <summary>
    /// Computes only the verdict; a successful buy is charged in ButtonAction.
    /// </summary>
    private Warnings BuyingStatus(AssetData data)
    {
        // The balance must cover the price: price 100 with 100 coins passes, with 99 it does not.
        if (data.Price <= ArcheryData.Instance.ScoreVO.TotalCoins)
        {
            // Arrows pass whether or not they are locked, so they can be bought again and again.
            // Any other asset passes only while Locked is set; otherwise it counts as already
            // bought.
            if (data.Locked|| data.assetType == AssetType.Arrow)
            {
                return Warnings.BuySuccessful ;
            }
            return Warnings.AllredayBaught ;
        }
        return Warnings.InsufficientCoins ;
    }

    private void DispatchOnBuyItem(AssetData data, Warnings message)
    {
        OnBuyItem?.Invoke(data,message);
    }

    private void HandleOnOptionButtonPress(AssetData data)
    {
        this.assetData = data;
    }
    private void HandleOnArrowButtonPressed(AssetData data)
    {
        assetData = data;
    }
    private void HandleOnBowButtonPressed(AssetData data)
    {
        assetData = data;
    }
}
