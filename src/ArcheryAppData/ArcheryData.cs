/*
 * Keeps the player's progress in one Unity component. Its properties cache each value in a field,
 * and most setters also copy it into the matching member of the _playerVO record. Awake makes the
 * first instance the static Instance. Level scores are merged into per-session lists inside
 * _playerVO, experience points are awarded, and DataHandler.Instance.UpdateGameData is called.
 * SetRequiredScore must run before WinningData, GetLevelConfiguration and GetLevelRequiredData if
 * they are to return data for a chosen level. Events fire when the coin total or the playing level
 * changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ArcheryAppData
{
    /// <summary>
    /// Singleton store for player progress. The progress setters (all but Arrows and Bows) also
    /// write the same value into _playerVO, so that record must be assigned before any of them runs.
    /// </summary>
    public class ArcheryData : MonoBehaviour
    {
        /// <summary>
        /// Raised only by SetTotalCoins, and only when the total actually changes; it carries
        /// _playerVO.ScoreVO.
        /// </summary>
        public event ScoreChanged OnScoreChanged;
        /// <summary>
        /// Raised only by UpdatePlayingLevel, and only when the new level differs from the current
        /// one by Equals.
        /// </summary>
        public event PlayingLevelUpdate OnPlayingLevelUpdated;
        /// <summary>
        /// Null until the first ArcheryData runs Awake.
        /// </summary>
        private static ArcheryData _instance;
        public static ArcheryData Instance { get { return _instance; } }

        public string ArcherName
        {
            get => _archerName;
            set
            {
                _playerVO.NikName = value;
                _archerName = value;
            }
        }
        public AssetData[] Arrows { get => _arrows; set => SetArrows(value); }
        public AssetData[] Bows { get => _bows; set => SetBows(value); }
        public ScoreVO ScoreVO { get => _scoreVO; set => SetScoreVO(value); }
        public PlayerVO PlayerVO { get => _playerVO; set => SetPlayerVO(value); }
        public Level PlayingLevel { get => _playingLevel; set => UpdatePlayingLevel(value); }
        public Level FinishedLevels { get => _finishedLevels; set => SetFinishedLevel(value); }
        /// <summary>
        /// Write-only. Assigning merges the score into _playerVO.ScoreInfo through SetLevelScore.
        /// </summary>
        public LevelScore LevelScore { set => SetLevelScore(value); }
        /// <summary>
        /// The getter is private. The setter records only sessions not yet present in
        /// _playerVO.SessionLock, so the field holds the most recent newly unlocked session.
        /// </summary>
        public Sessions UnlocakedSession { private get => _unlockedSession; set => SetUnlockedSessions(value); }
        public string ConfiguredBow { get => _configuredBow; set => SetConfiguredBow(value); }
        public List<string> ConfiguredArrow { get => _ConfiguredArrow; set => SetConfiguredArrow(value); }
        public StatisticsData StatisticsData { get => _statisticsData; set => SetStatisticData(value); }
        public bool TutorialSeen { get => _tutorialSeen; set {
                _playerVO.TutorialSeen = value;
                _tutorialSeen = value;
            }
        }
        public bool PracticeTutorialSeen
        {
            get => _practiceTutorialSeen; set {
                _playerVO.PracticeTutorial = value;
                _practiceTutorialSeen = value;
            }
        }
        /// <summary>
        /// Plain field with no setter logic, so unlike the progress properties it is not mirrored
        /// into _playerVO.
        /// </summary>
        [SerializeField] public bool VideoPlayed;
        [SerializeField] private string _archerName;
        [SerializeField] private AssetData[] _arrows;
        [SerializeField] private AssetData[] _bows;
        [SerializeField] private ScoreVO _scoreVO;
        [SerializeField] private PlayerVO _playerVO;
        [SerializeField] private Level _playingLevel;
        [SerializeField] private Level _finishedLevels;
        [SerializeField] private LevelScore _levelScore;
        [SerializeField] private Sessions _unlockedSession;
        /// <summary>
        /// Per-session level data filled in the inspector. GetLevelsInSession reads its level
        /// counts, and SetRequiredScore looks up a level's score and configuration here.
        /// </summary>
        [SerializeField] private List<RequiredScore> sessionsRequiredScore = new List<RequiredScore>();
        [SerializeField] private string _configuredBow;
        [SerializeField] private List<string> _ConfiguredArrow;
        [SerializeField] private StatisticsData _statisticsData;
        [SerializeField] private bool _tutorialSeen;
        [SerializeField] private bool _practiceTutorialSeen;

        /// <summary>
        /// These three fields are set together by SetRequiredScore. They keep the last matched
        /// level until another match is found.
        /// </summary>
        private int requiredScore;
        private LevelConfiguration levelConfiguration;
        private LevelRequiredData LevelRequiredData;
        public OptionButtonComponent Button;
        public ArcherySprites Sprites;

        /// <summary>
        /// The first instance to wake becomes Instance. A later duplicate destroys its whole
        /// GameObject, not just this component.
        /// </summary>
        private void Awake()
        {
            if (_instance != null)
            {
                if (_instance != this)
                    Destroy(gameObject);
            }
            else
            {
                _instance = this;
            }
        }
        private void SetArrows(AssetData[] value)
        {
            _arrows = value;
        }
        private void SetBows(AssetData[] value)
        {
            _bows = value;
        }
        /// <summary>
        /// Compares against the cached ScoreVO and writes the new total to both it and
        /// _playerVO.ScoreVO. OnScoreChanged fires only on a real change, so passing the same total
        /// raises no event.
        /// </summary>
        public void SetTotalCoins(int totalCoins)
        {
            if (ScoreVO.TotalCoins != totalCoins)
            {
                ScoreVO.TotalCoins = totalCoins;
                _playerVO.ScoreVO.TotalCoins = totalCoins;
                DispatchOnScoreChange(_playerVO.ScoreVO);
            }
        }
        public void SetConfiguredBow(string bowName)
        {
            if (_configuredBow != bowName)
            {
                _configuredBow = bowName;
                _playerVO.ConfiguredBow = bowName;
            }
        }
        /// <summary>
        /// The != check compares list references, so reassigning the same list instance after
        /// editing it in place does nothing here.
        /// </summary>
        public void SetConfiguredArrow(List<string> arrows)
        {
            if (_ConfiguredArrow != arrows)
            {
                _playerVO.ConfiguredArrow = arrows;
                _ConfiguredArrow = arrows;
            }
        }
        /// <summary>
        /// _playerVO.ScoreVO is updated before the cached field, and only when Equals reports a
        /// difference.
        /// </summary>
        private void SetScoreVO(ScoreVO value)
        {
            if (!_scoreVO.Equals(value))
            {
                _playerVO.ScoreVO = value;
                _scoreVO = value;
            }
        }
        /// <summary>
        /// Replaces the whole record, but cached fields such as _archerName or _scoreVO are not
        /// refreshed from the new record.
        /// </summary>
        private void SetPlayerVO(PlayerVO value)
        {
            if (!_playerVO.Equals(value))
            {
                _playerVO = value;
            }
        }
        /// <summary>
        /// Looks up the level in the matching session's list within _playerVO.ScoreInfo. For
        /// example, a stored score of 40 replaced by 55 takes the new score and stars and adds 20
        /// XP; a new score of 30 changes nothing but still counts as found. An unknown level is
        /// appended with +100 XP. UpdateGameData then runs whenever the value passes the != check.
        /// </summary>
        private void SetLevelScore(LevelScore levelScores)
        {
            bool levelFound = false;
            if (_levelScore != levelScores)
            {
                foreach (SessionWiseLevelScore scores in _playerVO.ScoreInfo)
                {
                    if (scores.session == levelScores.level.Session)
                    {
                        foreach (LevelScore item in scores.SessionWiseScore)
                        {
                            if (item.level.LevelNo == levelScores.level.LevelNo)
                            {
                                if (item.score < levelScores.score)
                                {
                                    item.score = levelScores.score;
                                    item.stars = levelScores.stars;
                                    // Stars are overwritten only together with a higher score. An
                                    // equal or lower score keeps the old stars and grants no XP.
                                    _playerVO.ScoreVO.ExperiencePoints += 20;
                                }
                                levelFound = true;
                            }
                        }
                    }
                }
                if (!levelFound)
                {
                    foreach (SessionWiseLevelScore scores in _playerVO.ScoreInfo)
                    {
                        if (scores.session == levelScores.level.Session)
                        {
                            // If no ScoreInfo entry has the level's session, the score is stored
                            // nowhere but _levelScore. If several entries share the session, it is
                            // added to each one and 100 XP is awarded each time.
                            scores.SessionWiseScore.Add(levelScores);
                            _playerVO.ScoreVO.ExperiencePoints += 100;
                        }
                    }
                }
                _levelScore = levelScores;
                DataHandler.Instance.UpdateGameData();
            }
        }

        /// <summary>
        /// Returns the stored list object itself, from the last matching entry, so callers that
        /// change it change _playerVO. If no entry matches, a fresh empty list is returned.
        /// </summary>
        public List<LevelScore> GetLevelsScoreBuSession(Sessions session)
        {
            List<LevelScore> levelScore = new List<LevelScore>();
            foreach (var item in _playerVO.ScoreInfo)
            {
                if (item.session == session)
                {
                    levelScore = item.SessionWiseScore;
                }
            }
            return levelScore;
        }
        /// <summary>
        /// Picks the Sessionwise slot at index (int)level.Session and sets only its LevelNo.
        /// Because Level is a reference type, _finishedLevels then points into _playerVO's own
        /// record, and later edits to it change that record too.
        /// </summary>
        private void SetFinishedLevel(Level level)
        {
            if (_finishedLevels != level)
            {
                SessionsWise _finishedSession = _playerVO.FinishedLevels;
                _finishedLevels = _finishedSession.Sessionwise[(int)level.Session];
                _finishedLevels.LevelNo = level.LevelNo;
                _playerVO.FinishedLevels = _finishedSession;
            }
        }
        private void SetUnlockedSessions(Sessions session)
        {
            // A linear search of the list. A session is added at most once through this setter.
            bool alreadyUnlocked = false;
            foreach (var item in _playerVO.SessionLock)
            {
                if (item == session)
                {
                    alreadyUnlocked = true;
                    break;
                }
            }
            if (!alreadyUnlocked)
            {
                _unlockedSession = session;
                _playerVO.SessionLock.Add(session);
            }

        }
        private void UpdatePlayingLevel(Level level)
        {
            if (!_playingLevel.Equals(level))
            {
                _playingLevel = level;
                _playerVO.PlayingLevel = level;
                DispatchOnPlayingLevelUpdated(level);
            }
        }
        /// <summary>
        /// Compares against _playerVO.StatisticData rather than the cached _statisticsData.
        /// </summary>
        private void SetStatisticData(StatisticsData statData)
        {
            if (!_playerVO.StatisticData.Equals(statData))
            {
                _playerVO.StatisticData = statData;
                _statisticsData = statData;
            }
        }
        /// <summary>
        /// Indexes by the enum's integer value, so Sessionwise needs a slot for every Sessions
        /// value up to the one asked for.
        /// </summary>
        public Level GetFinishedLevel(Sessions session)
        {
            return _playerVO.FinishedLevels.Sessionwise[(int)session];
        }
        /// <summary>
        /// Returns the last slot, in Sessionwise order, whose LevelNo has a value. Returns null
        /// when no session has a finished level.
        /// </summary>
        public Level GetLastFinishedLevel()
        {
            Level _tempLevel = null;
            foreach (var item in _playerVO.FinishedLevels.Sessionwise)
            {
                if (item.LevelNo.HasValue)
                {
                    _tempLevel = item;
                }
            }
            return _tempLevel;
        }
        /// <summary>
        /// Works on a copy of the last finished level. For example, Area_19 level 3 in a 9-level
        /// session gives level 4, while level 8 (count - 1) gives level 0 of the next enum value,
        /// Area_56. A session missing from sessionsRequiredScore gives a count of 0, and the level
        /// is then returned unchanged.
        /// </summary>
        public Level GetLatestLevelToPlay()
        {
            Level _tempLevel = new Level(GetLastFinishedLevel());
            int _levelsCount = GetLevelsInSession(_tempLevel.Session);
            if (_tempLevel.LevelNo < _levelsCount - 1)
            {
                _tempLevel.LevelNo++;
            }
            else if (_tempLevel.LevelNo == _levelsCount - 1)
            {
                _tempLevel.LevelNo = 0;
                _tempLevel.Session++;
            }
            return _tempLevel;
        }
        /// <summary>
        /// Returns true when the session appears in _playerVO.SessionLock, the list that
        /// SetUnlockedSessions adds to.
        /// </summary>
        public bool GetSessionState(Sessions session)
        {
            bool unlocked = false;
            foreach (var item in _playerVO.SessionLock)
            {
                if (item == session)
                {
                    unlocked = true;
                }
            }
            return unlocked;
        }
        /// <summary>
        /// Takes the count from the last matching entry; returns 0 when the session is not
        /// configured.
        /// </summary>
        private int GetLevelsInSession(Sessions session)
        {
            int _levelCount = 0;
            foreach (var item in sessionsRequiredScore)
            {
                if (session == item.session)
                {
                    _levelCount = item.sessionLevelData.Count;
                }
            }
            return _levelCount;
        }

        private void Start()
        {
        }

        /// <summary>
        /// Stops at the first level whose session and number both match. With no match, the
        /// previously stored score, configuration and data remain.
        /// </summary>
        public void SetRequiredScore(Level level)
        {
            foreach (var item in sessionsRequiredScore)
            {
                if (level.Session == item.session)
                {
                    foreach (var _level in item.sessionLevelData)
                    {
                        if (_level.levelNo == level.LevelNo)
                        {
                            requiredScore = _level.RequiredScore;
                            levelConfiguration = _level.levelConfiguration;
                            LevelRequiredData = _level;
                            return;
                        }
                    }
                }
            }
        }
        RequiredWinningData ReqWinningData = new RequiredWinningData();
        /// <summary>
        /// The level comes from _playerVO.PlayingLevel, not from the level last passed to
        /// SetRequiredScore, so the two must be kept in step by the callers.
        /// </summary>
        public RequiredWinningData WinningData()
        {
            ReqWinningData.RequiredScore = requiredScore;
            ReqWinningData.level = _playerVO.PlayingLevel;
            return ReqWinningData;
        }
        /// <summary>
        /// Returns what the last successful SetRequiredScore stored, or null before any match.
        /// </summary>
        public LevelConfiguration GetLevelConfiguration()
        {
            try
            {
                return levelConfiguration;
            }
            catch
            {
                return null;
            }

        }
        public LevelRequiredData GetLevelRequiredData()
        {
            try
            {
                return LevelRequiredData;
            }
            catch
            {
                return null;
            }
        }
        public delegate void ScoreChanged(ScoreVO scoreVo);
        public delegate void PlayingLevelUpdate(Level level);
        void DispatchOnScoreChange(ScoreVO scoreVO)
        {
            OnScoreChanged?.Invoke(scoreVO);
        }
        void DispatchOnPlayingLevelUpdated(Level level)
        {
            OnPlayingLevelUpdated?.Invoke(level);
        }
    }
}
