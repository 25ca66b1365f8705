/*
 * Serializable player profile: identity fields, the configured arrows and bow, currency in
 * ScoreVO, owned arrow and bow counts, tutorial flags, the level being played, finished levels,
 * per-session scores, session locks and statistics.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class PlayerVO
{
    public string PlayerName;
    public string NikName;
    public int Age;
    public string eMailId;
    public List<string> ConfiguredArrow = new List<string>();
    public string ConfiguredBow;
    public ScoreVO ScoreVO = new ScoreVO();
    public List<AssetCountInfo> PlayersArrowCount = new List<AssetCountInfo>();
    public List<AssetCountInfo> PlayersBowCount = new List<AssetCountInfo>();

    public bool TutorialSeen;
    public bool PracticeTutorial;
    public Level PlayingLevel = new Level();
    public SessionsWise FinishedLevels = new SessionsWise();
    public List<SessionWiseLevelScore> ScoreInfo = new List<SessionWiseLevelScore>();

    public List<Sessions> SessionLock = new List<Sessions>();

    public StatisticsData StatisticData = new StatisticsData();

    /// <summary>
    /// Takes the local time when the object is constructed.
    /// </summary>
    public DateTime dateTime = DateTime.Now;
}
