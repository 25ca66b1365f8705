/*
 * Level-selection button holding one Level. A click plays the swipe-in animation, writes the
 * level's required score into the shared ArcheryData instance and stores the level there as
 * PlayingLevel. It then raises the static OnLevelButtonPressed event with that level, which the
 * play button listens to. SetStarts passes a star count to the child StarsComponent.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LevelButtons : StructuredBehaviour
{
    public delegate void LevelButton(Level level);
    public static event LevelButton OnLevelButtonPressed;

    [SerializeField] private Level _level = new Level();
    private UIAnimationButtonComponent UiAnimationButton;
    private LevelButtonComponent levelButtonComponent;
    [SerializeField] private StarsComponent starsComponet;
    public Level Level { set => SetLevel(value); }

    public override void CollectComponent()
    {
        base.CollectComponent();
        UiAnimationButton = GetComponent<UIAnimationButtonComponent>();
        levelButtonComponent = GetComponent<LevelButtonComponent>();
        // Replaces any inspector-assigned StarsComponent with the first one found on this object
        // or its children.
        starsComponet = GetComponentInChildren<StarsComponent>();
    }

    public override void CommitProperies()
    {
        base.CommitProperies();
    }

    public override void AddListners()
    {
        base.AddListners();
        UiAnimationButton.OnClick += ButtonAction;
    }
    public override void RemoveListners()
    {
        base.RemoveListners();
        UiAnimationButton.OnClick -= ButtonAction;
    }

    private void SetLevel(Level level)
    {
        _level = level;
    }

    private void ButtonAction()
    {
        UiAnimationButton.SwipeInScreen();
        // Shared data is updated before dispatch, so listeners that read PlayingLevel already see
        // this level.
        UpdateLevel();
        DispatchOnLevelButtonPressed(_level);
    }

    private void UpdateLevel()
    {
        ArcheryAppData.ArcheryData.Instance.SetRequiredScore(_level);
        ArcheryAppData.ArcheryData.Instance.PlayingLevel = _level;
    }

    public void SetStarts(int star)
    {
        starsComponet.GiveStars(star);
    }

    private void DispatchOnLevelButtonPressed(Level level)
    {
        OnLevelButtonPressed?.Invoke(level);
    }
}
