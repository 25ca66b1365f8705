using ArcheryAppData;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Level HUD: builds one GameArrowButton per configured arrow with its installed count, selects
/// one and then tells the archer that the game data is in the UI.
/// </summary>
public class LoadData : StructuredBehaviour
{
    #region Delegates

    public delegate void GameDataInUI_Loaded();

    #endregion

    #region Events

    public static event GameDataInUI_Loaded OnGameDataInUI_Loaded;

    #endregion

    #region Serialize Variables

    /// <summary>
    /// Prefab of one HUD arrow button (GameArrowButton, OptionButtonComponent and their parts).
    /// </summary>
    [SerializeField]
    private GameArrowButton gameArrowButton;

    #endregion

    #region Private Variables

    private List<GameArrowButton> buttons = new List<GameArrowButton>();

    #endregion

    #region Instanciate Component

    /// <summary>
    /// Buttons are made while this object wakes, as PopulateOptionButtons does, so their own Start
    /// and commit run in step with this one.
    /// </summary>
    protected override void InstanciateComponent()
    {
        base.InstanciateComponent();

        foreach (string arrowName in ArcheryData.Instance.ConfiguredArrow)
        {
            // Names with no arrow asset are skipped rather than shown with no data.
            AssetData arrow = ArcheryData.Instance.Arrows.FirstOrDefault(Item => Item.Name == arrowName);
            if (arrow == null)
            {
                Debug.LogFormat("<color=red> No arrow named: {0} </color>", arrowName);
                continue;
            }

            GameArrowButton button = Instantiate(gameArrowButton, transform);
            // The data must be on the button before its CommitProperies, which reads it.
            button.GetComponent<OptionButtonComponent>().Data = arrow;
            button.GetComponent<OptionButtonComponent>()
                .SetLebel(arrow.Name)
                .SetIcon(arrow.Image)
                .SetInstalledCount(arrow.InstalledCount);
            buttons.Add(button);
        }
    }

    #endregion

    #region Commit Properties

    public override void LateCommitProperies()
    {
        base.LateCommitProperies();
        StartCoroutine(SelectArrowAndDispatch());
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Waits one frame so every button has finished its own commit (installed count tracked,
    /// highlight modules collected) before one is selected.
    /// </summary>
    private IEnumerator SelectArrowAndDispatch()
    {
        yield return null;

        // The first configured arrow that still has arrows installed; if none has, the first one,
        // so the first load reports its empty bag and the level can be judged or refilled.
        GameArrowButton selected = null;
        foreach (GameArrowButton button in buttons)
        {
            if (button && button.GetComponent<OptionButtonComponent>().GetRemainingInstalledCount() > 0)
            {
                selected = button;
                break;
            }
        }
        if (!selected && buttons.Count > 0)
        {
            selected = buttons[0];
        }

        if (selected)
        {
            selected.DispatchOSpecifyArrow(selected.GetComponent<OptionButtonComponent>().Data);
        }

        DispatchOnGameDataInUI_Loaded();
    }

    #endregion

    #region Event Dispatchers

    private void DispatchOnGameDataInUI_Loaded()
    {
        OnGameDataInUI_Loaded?.Invoke();
    }

    #endregion

}
