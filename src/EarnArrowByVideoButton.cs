using ArcheryAppData;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Refill window button: asks the ad service for a rewarded video and, once it is reported
/// watched, refills the arrow bag to the configured bow's capacity and closes the window.
/// </summary>
public class EarnArrowByVideoButton : StructuredBehaviour
{
    #region Delegates

    public delegate void EarnArrowButton(AssetData data, int arrows);

    #endregion

    #region Events

    public static event EarnArrowButton OnEarnArrowButtonPressed;

    #endregion

    #region Serialize Variables

    /// <summary>
    /// The arrow to refill; RefillWindowComponent copies its own Data here. Left empty (a window
    /// opened from the level end), every configured arrow is refilled.
    /// </summary>
    [SerializeField]
    private AssetData _data;
    public AssetData Data { get => _data; set => _data = value; }

    #endregion

    #region Private Variables

    private SimpleButtonComponent button;
    private UIAudioModule uiAudioModule;

    #endregion

    #region Collect Variables

    public override void CollectComponent()
    {
        base.CollectComponent();
        button = GetComponent<SimpleButtonComponent>();
        uiAudioModule = GetComponent<UIAudioModule>();
    }

    #endregion

    #region Events Subscriber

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

    #endregion

    #region Event Listners

    private void ButtonAction()
    {
        uiAudioModule.ClickSound();
        AdManager.Instance.ShowRewardedVideo(HandleOnRewardedVideoFinished);
    }

    private void HandleOnRewardedVideoFinished()
    {
        foreach (AssetData arrow in ArrowsToRefill())
        {
            int earned = EarnedArrows(arrow);
            // The bag holds the earned arrows; GameArrowButton replaces its count the same way.
            arrow.InstalledCount = earned;
            DispatchOnEarnArrowButtonPressed(arrow, earned);
        }

        CloseWindow();
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// This button's arrow, or with none given, the arrows configured for the level.
    /// </summary>
    private List<AssetData> ArrowsToRefill()
    {
        List<AssetData> arrows = new List<AssetData>();
        if (Data != null)
        {
            arrows.Add(Data);
            return arrows;
        }
        foreach (string arrowName in ArcheryData.Instance.ConfiguredArrow)
        {
            AssetData arrow = ArcheryData.Instance.Arrows.FirstOrDefault(Item => Item.Name == arrowName);
            if (arrow != null && !arrows.Contains(arrow))
            {
                arrows.Add(arrow);
            }
        }
        return arrows;
    }

    /// <summary>
    /// The capacity of this arrow's slot on the configured bow; an arrow the bow has no slot for
    /// gets the units one purchase gives.
    /// </summary>
    private int EarnedArrows(AssetData arrow)
    {
        AssetData bow = ArcheryData.Instance.Bows.FirstOrDefault(Item => Item.Name == ArcheryData.Instance.ConfiguredBow);
        if (bow != null && bow.arrowConfiguration != null)
        {
            BowConfiguration slot = bow.arrowConfiguration.FirstOrDefault(Item => Item != null && Item.Arrows != null && Item.Arrows.Name == arrow.Name);
            if (slot != null)
            {
                return slot.capacity;
            }
        }
        return arrow.Units;
    }

    private void CloseWindow()
    {
        RefillWindowComponent window = GetComponentInParent<RefillWindowComponent>();
        if (window)
        {
            Destroy(window.gameObject);
        }
    }

    #endregion

    #region Event Dispatchers

    private void DispatchOnEarnArrowButtonPressed(AssetData data, int arrows)
    {
        OnEarnArrowButtonPressed?.Invoke(data, arrows);
    }

    #endregion

}
