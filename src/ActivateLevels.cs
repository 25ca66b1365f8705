/*
 * Shows a session's level buttons with their lock state and stars from saved progress, and opens
 * the level screen when this object's button or the matching child session button is pressed.
 * CollectComponent reads the scores, the finished level and the session state from ArcheryData and
 * derives the highest unlocked level. When GetSessionState returned true, CommitProperies then
 * unlocks and stars buttons by level number. This relies on levelButtonComponent already being
 * filled in level order, as ActivatePracticeLevels does in InstanciateComponent.
 */
using ArcheryAppData;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ActivateLevels : StructuredBehaviour
{
    protected List<LevelButtonComponent> levelButtonComponent = new List<LevelButtonComponent>();

    [SerializeField]
    private UIAnimationButtonComponent button;

    [SerializeField]
    protected UIAnimationModel SwipeInScreen;

    [SerializeField]
    protected LevelButtons LevelButton;

    [SerializeField]
    Level FinishedLevel = new Level();

    [SerializeField]
    Level UnlockedLevel = new Level();

    [SerializeField]
    List<LevelScore> scores = new List<LevelScore>();

    [SerializeField]
    protected Transform LevelBtParent;

    [SerializeField]
    protected Sprite ButtonOverLay;

    /// <summary>
    /// Level count for the session; the base class keeps the serialized value, and
    /// ActivatePracticeLevels sets it from GetSessionLevels.
    /// </summary>
    [SerializeField]
    protected int levelsInSession;

    [SerializeField]
    bool sessionStatus = false;

    [SerializeField]
    Sessions _session;

    public Sessions Session { get => _session; set => SetSession(value); }

    public override void AddListners()
    {
        base.AddListners();
        ChildSessionButton.OnChildSessionButtonPress += HandleOnChildSessionPagePress;
        button.OnClick += ButtonAction;
    }
    public override void RemoveListners()
    {
        base.RemoveListners();

        ChildSessionButton.OnChildSessionButtonPress -= HandleOnChildSessionPagePress;
        button.OnClick -= ButtonAction;
    }

    protected override void InstanciateComponent()
    {
        base.InstanciateComponent();
    }
    public override void CollectComponent()
    {
        base.CollectComponent();

        button = GetComponent<UIAnimationButtonComponent>();
        scores = ArcheryData.Instance.GetLevelsScoreBuSession(_session);
        FinishedLevel = ArcheryData.Instance.GetFinishedLevel(_session);
        sessionStatus = ArcheryData.Instance.GetSessionState(_session);

        // Only the next level after the finished one opens, capped at the session's last level.
        // For example, finished level 2 unlocks up to level 3.
        if (sessionStatus)
        {
            UnlockedLevel = new Level(FinishedLevel);

            // This caps the unlock at the last level: with 5 levels, finished level 4 fails 4 < 4,
            // so level 4 stays the unlocked one.
            if (UnlockedLevel.LevelNo < levelsInSession - 1)
            {
                if (UnlockedLevel.LevelNo != null)
                    UnlockedLevel.LevelNo++;
                else UnlockedLevel.LevelNo = 0;
            }
        }
    }

    public override void CommitProperies()
    {
        base.CommitProperies();

        if (sessionStatus)
        {
            UnlockLevels();
            MapScoreStar();
        }
    }

    /// <summary>
    /// This only stores the session. Scores and progress are read for it in CollectComponent, so a
    /// later change shows nothing until CollectComponent runs again.
    /// </summary>
    void SetSession(Sessions sessions)
    {
        if (_session != sessions)
        {
            _session = sessions;
        }
    }

    public virtual int GetSessionLevels()
    {
        return 0;
    }

    void ButtonAction()
    {
        button.SwipeInScreen();
    }

    void UnlockLevels()
    {
        // LevelNo is nullable. When no level is finished, button 0 is still unlocked, and if
        // UnlockedLevel.LevelNo is null too, i <= null is false and the loop runs zero times.
        if (FinishedLevel.LevelNo < levelsInSession || FinishedLevel.LevelNo == null)
        {
            levelButtonComponent[0].LockState = false;
            // Unlocks the buttons from 0 up to UnlockedLevel inclusive, e.g. unlocked level 3
            // opens buttons 0, 1, 2 and 3.
            for (int i = 0; i <= UnlockedLevel.LevelNo; i++)
            {
                levelButtonComponent[i].LockState = false;
            }
        }
    }

    void MapScoreStar()
    {
        // scores is indexed by level number, so it needs at least FinishedLevel.LevelNo + 1
        // entries; finished level 2 stars buttons 0, 1 and 2. A null LevelNo fails this check and
        // no stars are given.
        if (FinishedLevel.LevelNo < levelsInSession)
        {
            for (int i = 0; i <= FinishedLevel.LevelNo; i++)
            {
                LevelScore level = scores[i];
                levelButtonComponent[i].GiveStars(level.stars);
            }
        }
    }

    /// <summary>
    /// The event fires for every session's button; only the one matching this session opens the
    /// screen.
    /// </summary>
    void HandleOnChildSessionPagePress(Sessions session)
    {
        if (session == _session)
            ButtonAction();
    }
}

/*******Practise Level Decalaration **************/
public class ActivatePracticeLevels : ActivateLevels
{
    protected override void InstanciateComponent()
    {
        base.InstanciateComponent();

        levelsInSession = GetSessionLevels();

        // One button per PracticeLevelNames member; each Level gets the current Session and its
        // index as LevelNo, so list index equals level number.
        for (int i = 0; i < levelsInSession; i++)
        {
            LevelButtons instance = Instantiate(LevelButton, LevelBtParent);
            Level level = new Level();
            level.Session = Session;
            level.LevelNo = i;
            instance.Level = level;

            LevelButtonComponent levelButton = instance.GetComponent<LevelButtonComponent>();
            levelButton.Overlay = ButtonOverLay;
            levelButtonComponent.Add(levelButton);
            instance.GetComponent<UIAnimationButtonComponent>().SwipeInWindow = SwipeInScreen;
        }
    }

    public override int GetSessionLevels()
    {
        return System.Enum.GetNames(typeof(PracticeLevelNames)).Length;
    }
}
