using ArcheryAppData;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Level score board: shows the level's points as arrows hit, sends the coins to ArcheryData,
/// judges the level when no arrow is left (or the archer dies), records the progress and
/// statistics, saves, and raises OnLevelFinished.
/// </summary>
public class GameScoreBoard : StructuredBehaviour
{
    #region Delegates

    public delegate void LevelFinished(GameResultVO result);

    #endregion

    #region Events

    public static event LevelFinished OnLevelFinished;

    #endregion

    #region Serialize Variables

    /// <summary>
    /// Text that shows the level's points.
    /// </summary>
    [SerializeField]
    private UITextComponent pointsText;

    #endregion

    #region Private Variables

    private int points;
    private int shownPoints;

    /// <summary>
    /// Set when the level is over for good: won, or the archer killed.
    /// </summary>
    private bool levelOver;
    /// <summary>
    /// Set while the level stands judged out of arrows; a refill clears it and the level goes on.
    /// </summary>
    private bool waitingForRefill;

    /// <summary>
    /// Statistics gathered since they were last added to the saved ones.
    /// </summary>
    private StatisticsData gathered = new StatisticsData();
    private float statisticsFrom;
    /// <summary>
    /// A miss (no coin) is classified when the contact arrives: a zombie's body counts as on aim.
    /// </summary>
    private bool contactWithoutCoin;

    #endregion

    #region Begin

    public override void Begin()
    {
        base.Begin();
        statisticsFrom = Time.time;
        ShowPoints();
    }

    #endregion

    #region Events Subscriber

    public override void AddListners()
    {
        base.AddListners();
        Arrow.OnCoinCollect += HandleOnCoinCollect;
        Arrow.OnArrowContact += HandleOnArrowContact;
        MainArcher.OnArrowShoot += HandleOnArrowShoot;
        MainArcher.OnArcherGotKilled += HandleOnArcherGotKilled;
        Zombi.OnZombiGotKilled += HandleOnZombiGotKilled;
        GameArrowButton.OnAllArrowBagsEmpty += HandleOnAllArrowBagsEmpty;
        EarnArrowByVideoButton.OnEarnArrowButtonPressed += HandleOnEarnArrowButtonPressed;
    }

    public override void RemoveListners()
    {
        base.RemoveListners();
        Arrow.OnCoinCollect -= HandleOnCoinCollect;
        Arrow.OnArrowContact -= HandleOnArrowContact;
        MainArcher.OnArrowShoot -= HandleOnArrowShoot;
        MainArcher.OnArcherGotKilled -= HandleOnArcherGotKilled;
        Zombi.OnZombiGotKilled -= HandleOnZombiGotKilled;
        GameArrowButton.OnAllArrowBagsEmpty -= HandleOnAllArrowBagsEmpty;
        EarnArrowByVideoButton.OnEarnArrowButtonPressed -= HandleOnEarnArrowButtonPressed;
    }

    #endregion

    #region Event Listners

    /// <summary>
    /// Points count for the level and go to the player's coins at once, while the level runs: not
    /// once it is judged (the arrow loaded as the last bag emptied can still fly).
    /// </summary>
    private void HandleOnCoinCollect(CoinType coinType, int earnedPoints)
    {
        if (coinType == CoinType.Null)
        {
            contactWithoutCoin = true;
        }
        else
        {
            gathered.ShotsOnAim++;
            // Main is the innermost ring of a target.
            if (coinType == CoinType.Main)
            {
                gathered.ShotsOnBullsEye++;
            }
        }

        if (earnedPoints != 0 && !levelOver && !waitingForRefill)
        {
            points += earnedPoints;
            ArcheryData.Instance.SetTotalCoins(ArcheryData.Instance.ScoreVO.TotalCoins + earnedPoints);
            ShowPoints();
        }
    }

    /// <summary>
    /// Raised right after the coin event of the same hit.
    /// </summary>
    private void HandleOnArrowContact(GameObject contactObject, Vector3 contactPoint)
    {
        if (contactWithoutCoin)
        {
            if (contactObject && contactObject.GetComponentInParent<Zombi>())
            {
                gathered.ShotsOnAim++;
            }
            else
            {
                gathered.ShotsMissed++;
            }
            contactWithoutCoin = false;
        }
    }

    private void HandleOnArrowShoot(AssetData data)
    {
        gathered.TatalShotsTaken++;
        string bow = ArcheryData.Instance.ConfiguredBow;
        if (!string.IsNullOrEmpty(bow))
        {
            gathered = new StatisticsData(gathered, new StatisticsData
            {
                ArrowsPerBowCount = new List<ArrowsPerBow> { new ArrowsPerBow { BowName = bow, SHotArrow = 1 } }
            });
        }
    }

    private void HandleOnZombiGotKilled(ZombiType zombiType)
    {
        gathered.TotalZombiKilled++;
    }

    /// <summary>
    /// Every HUD arrow button raises this when the last bag empties, so only the first call while
    /// the level is running judges it.
    /// </summary>
    private void HandleOnAllArrowBagsEmpty()
    {
        if (levelOver || waitingForRefill)
        {
            return;
        }

        RequiredWinningData winningData = ArcheryData.Instance.WinningData();
        int requiredScore = winningData.RequiredScore;
        Level level = new Level(winningData.level);
        LevelScore levelScore = new LevelScore().SetLevel(level).SetScore(points).SetStars(points, requiredScore);

        LevelExitStates state;
        if (levelScore.stars > 0)
        {
            levelOver = true;
            state = IsLastLevelOfSession(level) ? LevelExitStates.SessionFinished : LevelExitStates.Sucessful;
            RecordProgress(levelScore, state);
        }
        else
        {
            // Refill is offered; the level goes on after it and is judged again.
            waitingForRefill = true;
            state = LevelExitStates.OutOfArrow;
        }

        FinishLevel(levelScore, requiredScore, state);
    }

    private void HandleOnArcherGotKilled()
    {
        if (levelOver)
        {
            return;
        }
        levelOver = true;
        waitingForRefill = false;

        RequiredWinningData winningData = ArcheryData.Instance.WinningData();
        LevelScore levelScore = new LevelScore().SetLevel(new Level(winningData.level)).SetScore(points);
        FinishLevel(levelScore, winningData.RequiredScore, LevelExitStates.ArcherGotKilled);
    }

    private void HandleOnEarnArrowButtonPressed(AssetData data, int arrows)
    {
        if (!levelOver && arrows > 0)
        {
            waitingForRefill = false;
        }
    }

    #endregion

    #region Private Methods

    private void ShowPoints()
    {
        StartCoroutine(AnimateNumber.Instance.UpdateN(shownPoints, points, pointsText));
        shownPoints = points;
    }

    /// <summary>
    /// What a won level leaves behind: its score (the setter awards XP and saves), the finished
    /// level (never moved back), and the next session once a session's last level is won.
    /// </summary>
    private void RecordProgress(LevelScore levelScore, LevelExitStates state)
    {
        Level level = levelScore.level;
        ArcheryData.Instance.LevelScore = levelScore;

        Level finished = ArcheryData.Instance.GetFinishedLevel(level.Session);
        if (finished.LevelNo == null || finished.LevelNo < level.LevelNo)
        {
            ArcheryData.Instance.FinishedLevels = new Level(level);
        }

        if (state == LevelExitStates.SessionFinished)
        {
            Sessions nextSession = level.Session + 1;
            if (System.Enum.IsDefined(typeof(Sessions), nextSession))
            {
                ArcheryData.Instance.UnlocakedSession = nextSession;
            }
        }
    }

    /// <summary>
    /// True when ArcheryData has no level after this one in its session. It asks ArcheryData for
    /// the next level's data and then sets the current level's data back.
    /// </summary>
    private bool IsLastLevelOfSession(Level level)
    {
        LevelRequiredData current = ArcheryData.Instance.GetLevelRequiredData();
        if (current == null || current.session != level.Session || current.levelNo != level.LevelNo)
        {
            // Without the level's own data there is nothing to compare with.
            return false;
        }

        Level next = new Level(level);
        next.LevelNo++;
        ArcheryData.Instance.SetRequiredScore(next);
        bool last = ArcheryData.Instance.GetLevelRequiredData() == current;

        ArcheryData.Instance.SetRequiredScore(level);
        return last;
    }

    /// <summary>
    /// Installed counts and the statistics gathered since the last level end go into the data,
    /// it is saved, and the result is raised.
    /// </summary>
    private void FinishLevel(LevelScore levelScore, int requiredScore, LevelExitStates state)
    {
        FindObjectOfType<UpdateCountInData>().UpdateInstalledArrow();
        AddStatistics();
        DataHandler.Instance.UpdateGameData();

        GameResultVO result = new GameResultVO()
            .SetLevelScore(levelScore)
            .SetRequiredScore(requiredScore)
            .SetExitState(state);
        DispatchOnLevelFinished(result);
    }

    /// <summary>
    /// Adds what was gathered to the saved statistics as a new object (the setter ignores the same
    /// one) and starts gathering again, so nothing is counted twice after a refill.
    /// </summary>
    private void AddStatistics()
    {
        gathered.TotalTimeGamePlayed = Time.time - statisticsFrom;
        ArcheryData.Instance.StatisticsData = new StatisticsData(ArcheryData.Instance.StatisticsData, gathered);
        gathered = new StatisticsData();
        statisticsFrom = Time.time;
    }

    #endregion

    #region Event Dispatchers

    private void DispatchOnLevelFinished(GameResultVO result)
    {
        OnLevelFinished?.Invoke(result);
    }

    #endregion

}
