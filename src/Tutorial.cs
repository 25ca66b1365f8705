/*
 * Guides a first-time player through the menus by moving one highlight mask and an animated
 * pointer from control to control as each UI event arrives. The static button events are
 * subscribed in AddListners and released in RemoveListners. Each handler calls EnableMask for the
 * next target, then uses CallAfter to schedule a pointer click or drag after a delay. The sequence
 * starts only once both the nickname update and the intro video have been reported, in either
 * order. The refill step marks the tutorial as seen, and a later CollectComponent then destroys
 * this object.
 */
using ArcheryAppData;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static ArcheryAppData.ArcheryData;
public class Tutorial : TutorialNav
{
    //--------------------------------- Tutorial ---------------------------------//

    [SerializeField] ArtificialPointer artificialPointer;
    [SerializeField] GameObject ChalangeButton;
    /// <summary>
    /// Needs at least two entries, because the challenges step drags the pointer from index 1 to
    /// index 0.
    /// </summary>
    [SerializeField] Transform[] LevelSrollPositions;
    [SerializeField] ArrowButton arrowButton;
    [SerializeField] BowButton bowButton;
    [SerializeField] Transform ArrowScroll;
    [SerializeField] BuyButton buyButton;
    [SerializeField] Transform playButtonBlackSmith;
    [SerializeField] Transform UnlockedBows;
    [SerializeField] BowConfigButton bowConfigBt;
    [SerializeField] PopulateConfugButtons populateConfugButtons;
    [SerializeField] RefillButton refillButton;
    [SerializeField] ConfigScreen_PlayButton configPlayBt;
    /// <summary>
    /// Filled from the children in CollectComponent, which replaces any inspector value. Each Mask
    /// carries a maskObject tag that EnableMask matches against.
    /// </summary>
    [SerializeField] Mask[] masks;
    [SerializeField] Transform ClickOnLv_1_Box;

    //--------------------------------- Entry Screen ---------------------------------//
    


    bool GamePlay;
    /// <summary>
    /// Set by InitialMovement so the opening sequence runs only once, even if both prerequisite
    /// events fire again.
    /// </summary>
    bool initialMove = false;
    bool NikNameUpdated = false;
    bool InitialVideoPlayed = false;

    public override void CollectComponent()
    {
        base.CollectComponent();

        // Destroy takes effect at the end of the frame, so the lookups below still run on an
        // object that is about to be removed.
        if (ArcheryData.Instance.TutorialSeen)
            Destroy(gameObject);

        artificialPointer = GetComponentInChildren<ArtificialPointer>();
        masks = GetComponentsInChildren<Mask>();

        // All masks start hidden, and EnableMask later shows one at a time.
        foreach (Mask mask in masks)
            mask.gameObject.SetActive(false);
    }

    public override void AddListners()
    {
        base.AddListners();


        // These are static events, so every += here has a matching -= in RemoveListners. Without
        // it, the events would keep this component referenced after it is gone.
        UpdateUserNickNameButton.OnNikNameUpdated += HandleOnNikNameUpdated;
        VideoScreenButton.OnVideoPlayed += HandleOnVideoPlayed;
        BlackSmithButton.OnBlackSmithButtonPressed += HandleOnBlackSmithButtonPressed;
        ChalangesButton.OnChalangesButtonPressed += HandleOnChalangesButtonPressed;
        LevelButtons.OnLevelButtonPressed += HandleOnLevelButtonPressed;
        ArrowButton.OnArrowButtonPress += HandleOnArrowButtonPress;
        OptionButtons.OnOptionButtonPress += HandleOnOptionButtonPress;
        BowButton.OnBowButtonPress += HandleOnBowButtonPress;
        BuyButton.OnBuyItem += HandleOnBuyItem;
        PlayButton.OnPlayButtonPressed += HandleOnPlayButtonPressed;
        BowConfigSelectButton.OnBowConfigOptionButtonPressed += HandleOnBowConfigOptionButtonPressed;
        ConfigButton.OnConfigButtonPressed += HandleOnConfigButtonPressed;
        RefillButton.OnRefillButtonPressed += HandleOnRefillButtonPressed;
        BowConfigButton.OnBowConfigButtonPressed += HandleOnBowConfigButtonPressed;
}

    public override void RemoveListners()
    {
        base.RemoveListners();

        UpdateUserNickNameButton.OnNikNameUpdated -= HandleOnNikNameUpdated;
        VideoScreenButton.OnVideoPlayed -= HandleOnVideoPlayed;
        BlackSmithButton.OnBlackSmithButtonPressed -= HandleOnBlackSmithButtonPressed;
        ChalangesButton.OnChalangesButtonPressed -= HandleOnChalangesButtonPressed;
        LevelButtons.OnLevelButtonPressed -= HandleOnLevelButtonPressed;
        ArrowButton.OnArrowButtonPress -= HandleOnArrowButtonPress;
        OptionButtons.OnOptionButtonPress -= HandleOnOptionButtonPress;
        BowButton.OnBowButtonPress -= HandleOnBowButtonPress;
        BuyButton.OnBuyItem -= HandleOnBuyItem;
        PlayButton.OnPlayButtonPressed -= HandleOnPlayButtonPressed;
        BowConfigSelectButton.OnBowConfigOptionButtonPressed -= HandleOnBowConfigOptionButtonPressed;
        ConfigButton.OnConfigButtonPressed -= HandleOnConfigButtonPressed;
        RefillButton.OnRefillButtonPressed -= HandleOnRefillButtonPressed;
        BowConfigButton.OnBowConfigButtonPressed -= HandleOnBowConfigButtonPressed;
}


    /// <summary>
    /// Hides every mask, then shows the first one tagged with maskObject, so only one area is
    /// highlighted. First throws InvalidOperationException if no child mask has that tag.
    /// </summary>
    void EnableMask(MaskObject maskObject)
    {
        foreach(Mask mask in masks)
            mask.gameObject.SetActive(false);

        masks.First(Item => Item.maskObject == maskObject).gameObject.SetActive(true);

    }

    void EntryScreenTutorial()
    {
        artificialPointer.ClickWave(ChalangeButton.transform.position,0.1f);
    }


    /// <summary>
    /// Waits the given number of seconds in scaled time, then runs callBack.
    /// </summary>
    IEnumerator CallAfter(float time,Vector3 endPosition,Action callBack)
    {
        yield return new WaitForSeconds(time);
        callBack();

    }

    #region HandlersMethods
    /// <summary>
    /// This handler and HandleOnVideoPlayed each record their own event and start InitialMovement
    /// if the other event has already arrived, so the order of the two does not matter.
    /// </summary>
    private void HandleOnNikNameUpdated()
    {
        NikNameUpdated = true;

        if (InitialVideoPlayed && !initialMove)
            InitialMovement();
    }

    private void HandleOnVideoPlayed()
    {
        InitialVideoPlayed = true;

        if (NikNameUpdated && !initialMove)
            InitialMovement();
    }

    /// <summary>
    /// Highlights the challenges button and plays a click wave on it 2 seconds later.
    /// </summary>
    void InitialMovement()
    {
        initialMove = true;
        EnableMask(MaskObject.ChalaneBT);
        StartCoroutine(CallAfter(2f, ChalangeButton.transform.position, EntryScreenTutorial));
    }

    /// <summary>
    /// Two coroutines start together. At 1 s the pointer drags from LevelSrollPositions[1] to [0]
    /// over 1.5 s, finishing at 2.5 s. At 3 s the level-1 prompt box is switched on.
    /// </summary>
    private void HandleOnChalangesButtonPressed()
    {
        EnableMask(MaskObject.LevelsScroll);
        StartCoroutine(CallAfter(1f, LevelSrollPositions[1].position, () => 
                      {
                          artificialPointer.Drag(LevelSrollPositions[1].position, LevelSrollPositions[0].position, 1.5f);
                      }));
        StartCoroutine(CallAfter(3f, LevelSrollPositions[1].position, () =>
                      {
                          ClickOnLv_1_Box.gameObject.SetActive(true);
                      }));
    }

    private void HandleOnBlackSmithButtonPressed()
    {
        EnableMask(MaskObject.MainArrowBT);
        StartCoroutine(CallAfter(1f, arrowButton.transform.position, () =>
        {
            artificialPointer.Click(arrowButton.transform.position,1f);
        }));
    }
    /// <summary>
    /// Picking a level leads to the same arrow-button step as the blacksmith button.
    /// </summary>
    private void HandleOnLevelButtonPressed(Level level)
    {
        EnableMask(MaskObject.MainArrowBT);
        StartCoroutine(CallAfter(1f, arrowButton.transform.position, () =>
        {
            artificialPointer.Click(arrowButton.transform.position, 1f);
        }));
    }

    private void HandleOnArrowButtonPress(AssetData data)
    {
        EnableMask(MaskObject.OptionsScroll);
        StartCoroutine(CallAfter(1f, ArrowScroll.transform.position, () =>
        {
            artificialPointer.Click(ArrowScroll.transform.position, 1f);
        }));
    }

    /// <summary>
    /// The option's asset type picks the next step: an arrow choice points to the bow button and a
    /// bow choice points to the buy button. Any other type changes nothing.
    /// </summary>
    private void HandleOnOptionButtonPress(AssetData data)
    {
        if (data.assetType == AssetType.Arrow)
        {
            EnableMask(MaskObject.MainBowBT);
            StartCoroutine(CallAfter(1f, bowButton.transform.position, () =>
            {
                artificialPointer.Click(bowButton.transform.position, 1f);
            }));
        }

        if(data.assetType == AssetType.Bow)
        {
            EnableMask(MaskObject.BuyBT);
            StartCoroutine(CallAfter(1f, buyButton.transform.position, () =>
            {
                artificialPointer.Click(buyButton.transform.position, 1f);
            }));
        }
    }

    /// <summary>
    /// Uses the same options-scroll step as the arrow button, this time after the bow tab has been
    /// opened.
    /// </summary>
    private void HandleOnBowButtonPress(AssetData data)
    {
        EnableMask(MaskObject.OptionsScroll);
        StartCoroutine(CallAfter(1f, ArrowScroll.transform.position, () =>
        {
            artificialPointer.Click(ArrowScroll.transform.position, 1f);
        }));
    }

    /// <summary>
    /// The warning message is ignored, so any purchase event moves on to the blacksmith play
    /// button.
    /// </summary>
    private void HandleOnBuyItem(AssetData data, Warnings message)
    {
        EnableMask(MaskObject.BlackSmithPLayBT);
        StartCoroutine(CallAfter(1f, playButtonBlackSmith.transform.position, () =>
        {
            artificialPointer.Click(playButtonBlackSmith.transform.position, 1f);
        }));
    }

    private void HandleOnPlayButtonPressed(AssetData data)
    {
        EnableMask(MaskObject.BowOptionBT);
        StartCoroutine(CallAfter(1f, bowConfigBt.transform.position, () =>
        {
            artificialPointer.Click(bowConfigBt.transform.position, 1f);
        }));
    }

    private void HandleOnBowConfigButtonPressed()
    {
        EnableMask(MaskObject.UnlockedBowsBT);
        StartCoroutine(CallAfter(1f, UnlockedBows.transform.position, () =>
        {
            artificialPointer.Click(UnlockedBows.transform.position, 1f);
        }));
    }

    private void HandleOnBowConfigOptionButtonPressed(AssetData data)
    {
        EnableMask(MaskObject.ArrowOptionBT);
        // GetChild(0) is evaluated straight away as an argument, so the config button list must
        // already have a child when this event fires.
        StartCoroutine(CallAfter(1f, populateConfugButtons.transform.GetChild(0).transform.position, () =>
        {
            artificialPointer.Click(populateConfugButtons.transform.GetChild(0).transform.position, 1f);
        }));
    }

    private void HandleOnConfigButtonPressed(AssetData data, int capicity)
    {
        EnableMask(MaskObject.RefillBT);
        StartCoroutine(CallAfter(1f, refillButton.transform.position, () =>
        {
            artificialPointer.Click(refillButton.transform.position, 1f);
        }));
    }

    /// <summary>
    /// The final step points at the config play button. TutorialSeen is stored immediately, before
    /// the pointer appears, so the next CollectComponent destroys this tutorial.
    /// </summary>
    private void HandleOnRefillButtonPressed(int filledArrow, int remainingArrow, AssetData data)
    {
        EnableMask(MaskObject.PlayBT);
        StartCoroutine(CallAfter(1f, configPlayBt.transform.position, () =>
        {
            artificialPointer.Click(configPlayBt.transform.position, 1f);
        }));
        ArcheryData.Instance.TutorialSeen = true;
    }



    #endregion

}
