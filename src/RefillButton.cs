/*
 * Refills the configured bow from the chosen arrow stock. ConfigButton's static event supplies the
 * bow data and its capacity, and ConfigArrowOptionButton's event supplies the arrow stock. On a
 * click, TryRefill works out how many arrows fit and UpdateData writes the new counts into
 * ArcheryData's arrow list. The counts are then broadcast through OnRefillButtonPressed. A
 * successful refill gets the clicked highlight and click sound, while a refused one blinks and
 * plays the blink sound.
 */
using ArcheryAppData;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class RefillButton : StructuredBehaviour
{
    private SimpleButtonComponent button;
    public delegate void RefillButtonPressed(int filledArrow,int remainingArrow, AssetData data);
    public static event RefillButtonPressed OnRefillButtonPressed;
    private UiHeilightComponent uiHeilightComponent;
    private UIAudioModule uiAudioModule;

    private int _capacity;
    private AssetData configData;
    private AssetData arrowData;
    private int _remainingArrow;
    private int _filledArrow;

    public override void CollectComponent()
    {
        base.CollectComponent();
        button = GetComponent<SimpleButtonComponent>();
        uiHeilightComponent = GetComponent<UiHeilightComponent>();
        uiAudioModule = GetComponent<UIAudioModule>();
    }

    public override void AddListners()
    {
        base.AddListners();
        button.OnClick += ButtonCall;
        ConfigButton.OnConfigButtonPressed += HandleOnConfigButtonPressed;
        ConfigArrowOptionButton.OnConfigArrowOptionButtonPressed += HandleOnConfigArrowOptionButtonPressed;
    }
    public override void RemoveListners()
    {
        base.RemoveListners();
        button.OnClick -= ButtonCall;
        ConfigButton.OnConfigButtonPressed -= HandleOnConfigButtonPressed;
        ConfigArrowOptionButton.OnConfigArrowOptionButtonPressed -= HandleOnConfigArrowOptionButtonPressed;
    }

    private void ButtonCall()
    {
        if (TryRefill())
        {
          DispatchOnRefillButtonPressed(_filledArrow, _remainingArrow, arrowData);
          uiHeilightComponent.SwitchClickedHeilight();
          uiAudioModule.ClickSound();
          return;
        }
        uiHeilightComponent.SwitchBlinkedHeilight();
        uiAudioModule.BlinckedSound();
    }

    private bool TryRefill()
    {
      var returnValue = false;
        var missingArrows = 0;
        // Refuses a full bow, no arrow stock picked yet, or an empty stock. The button turns
        // interactable only once a bow configuration has set configData.
        if(configData.InstalledCount < _capacity && arrowData != null && arrowData.Count != 0)
        {
            // Example: with capacity 10, installed 4 and stock 15, missing is 6, remaining is 9
            // and filled is 10. With stock 3 instead, remaining works out to -3 and is clamped to
            // 0, and filled becomes 4 + 3 = 7.
            missingArrows = _capacity - configData.InstalledCount;
            _remainingArrow = arrowData.Count - missingArrows;
            if(_remainingArrow < 0)
            {
                _remainingArrow = 0;
                _filledArrow = configData.InstalledCount + arrowData.Count; 
            }
            else
            {
                _filledArrow = missingArrows + configData.InstalledCount;
            }
            // The shared arrow data is written before the event fires, so listeners see counts
            // that match the event arguments.
            UpdateData();
            returnValue = true;
        }
        else
        {
            returnValue = false;
        }
        return returnValue;
    }

    /// <summary>
    /// Finds the arrow asset by name and stores the filled count as its InstalledCount and the
    /// leftover as its Count. It then assigns the list back to ArcheryData.Instance.Arrows. First
    /// throws if no arrow has that name.
    /// </summary>
    private void UpdateData()
    {
       var AssetArrowList =  ArcheryData.Instance.Arrows;
       var AssetArrow = AssetArrowList.First(Item => Item.Name == arrowData.Name);
        AssetArrow.InstalledCount = _filledArrow;
        AssetArrow.Count = _remainingArrow;
        ArcheryData.Instance.Arrows = AssetArrowList;
    }

    private void DispatchOnRefillButtonPressed(int filledArrow,int remainingArrow, AssetData data)
    {
          OnRefillButtonPressed?.Invoke(filledArrow, remainingArrow, data);
    }
    /// <summary>
    /// Making the Unity Button interactable here means a refill can only be attempted once a bow
    /// and capacity are known.
    /// </summary>
    private void HandleOnConfigButtonPressed(AssetData Data, int capacity)
    {
        this.configData = Data;
        _capacity = capacity;
        GetComponent<Button>().interactable = true;
    }

    /// <summary>
    /// A later arrow pick replaces the earlier one.
    /// </summary>
    private void HandleOnConfigArrowOptionButtonPressed(AssetData data)
    {
        this.arrowData = data;
    }
}
