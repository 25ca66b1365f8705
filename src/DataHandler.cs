/*
 * Keeps one instance that waits for UserLogin's sign-in event, picks a player record from the
 * local JSON file or the server JSON, builds defaults when neither yields one, and copies the
 * result into ArcheryData and the arrow and bow assets. UpdateLocalJSON does the reverse: it
 * gathers ArcheryData state into the PlayerVO, writes it to the file and caches the JSON in
 * _gameData. UpdateServerJson only uploads that cached string, so UpdateLocalJSON must run first;
 * UpdateGameData keeps that order.
 */
using System.Linq;
using UnityEngine;
using Newtonsoft.Json;
using System;
using System.IO;
using ArcheryAppData;

public class DataHandler : MonoBehaviour
{
    static DataHandler _instance;
    public static DataHandler Instance { get { return _instance; } }

    string _gameData;
    private void Awake()
    {
        // Destroy takes effect at the end of the frame, so a duplicate still subscribes below; its
        // OnDestroy removes that subscription again.
        if (_instance != null && _instance != this)
        {
            Destroy(gameObject);
        }
        else
        {
            _instance = this;
        }
        AddListners();
    }
    private void OnDestroy()
    {
        RemoveListners();
    }
    void AddListners()
    {
        UserLogin.OnUserSignedIn += HandleOnUserSignIn;
    }
    void RemoveListners()
    {
        UserLogin.OnUserSignedIn -= HandleOnUserSignIn;
    }
    /// <summary>
    /// An empty gameData means no server record: UserLogin passes null for a new anonymous user and
    /// when the server read times out.
    /// </summary>
    void LoadData(string gameData , bool  newUser)
    {
        PlayerVO recentPlayerVO = null;
        // The local file is read in both branches; js keeps the raw text.
        js = FileLoader.Instance.LoadJSON();
        // Only the local file counts here; a parse failure is logged and leaves the record null,
        // which leads to defaults below.
        if (string.IsNullOrEmpty(gameData))
        {
            try {
                recentPlayerVO = JsonConvert.DeserializeObject<PlayerVO>(js);
            }
            catch(Exception ex)
            {
                recentPlayerVO = null;
                Debug.Log(ex);
            }
        }
        else
        {
           PlayerVO localPLayerVO = null;
           try {
               localPLayerVO = JsonConvert.DeserializeObject<PlayerVO>(js);
           }
           catch(Exception ex)
           {
               Debug.Log(ex);
           }
           // This parse has no try block, so malformed server JSON throws out of LoadData.
           PlayerVO serverPlayerVO = JsonConvert.DeserializeObject<PlayerVO>(gameData);
            if (serverPlayerVO != null)
            {
                 // The record with more total shots wins and a tie goes to the server, e.g. server
                 // 120 and local 95 picks the server, while local 130 picks the local file.
                 recentPlayerVO = localPLayerVO == null || serverPlayerVO.StatisticData.TatalShotsTaken >= localPLayerVO.StatisticData.TatalShotsTaken ? serverPlayerVO : localPLayerVO;
            }
            else
            {
                recentPlayerVO = localPLayerVO;
            }
            
        }

        // With no record, defaults are built, written to the file and read back, so recentPlayerVO
        // becomes a freshly deserialized object rather than the ArcheryData instance.
        if (recentPlayerVO == null)
        {
            recentPlayerVO = ArcheryData.Instance.PlayerVO;
            recentPlayerVO = ConfigurePlayerVO(recentPlayerVO);

            string defaultsJson = JsonConvert.SerializeObject(recentPlayerVO);
            FileLoader.Instance.WriteJSON(FileMode.Create, defaultsJson);
            recentPlayerVO = JsonConvert.DeserializeObject<PlayerVO>(FileLoader.Instance.LoadJSON());
        }

        // First throws if a saved asset name matches no ArcheryData asset; matching assets take
        // their counts from the save.
        foreach (AssetCountInfo vo in recentPlayerVO.PlayersArrowCount)
        {
            AssetData arrow = ArcheryData.Instance.Arrows.First(Item => Item.Name == vo.AssetName);
            arrow.Count = vo.PurchasedCount;

            arrow.InstalledCount = vo.InstalledCount;
        }
        foreach (AssetCountInfo vo in recentPlayerVO.PlayersBowCount)
        {
            AssetData bow = ArcheryData.Instance.Bows.First(Item => Item.Name == vo.AssetName);
            bow.Count = vo.PurchasedCount;
            bow.Locked = vo.Locked;

        }
        ArcheryData.Instance.ConfiguredBow = recentPlayerVO.ConfiguredBow;
        ArcheryData.Instance.ConfiguredArrow = recentPlayerVO.ConfiguredArrow;
        ArcheryData.Instance.ScoreVO = recentPlayerVO.ScoreVO;
        ArcheryData.Instance.PlayingLevel = recentPlayerVO.PlayingLevel;
        ArcheryData.Instance.ArcherName = recentPlayerVO.NikName;
        ArcheryData.Instance.StatisticsData = recentPlayerVO.StatisticData;
        ArcheryData.Instance.TutorialSeen = recentPlayerVO.TutorialSeen;
        ArcheryData.Instance.PracticeTutorialSeen = recentPlayerVO.PracticeTutorial;
        ArcheryData.Instance.PlayerVO = recentPlayerVO;
        // Writing the chosen record back also sets _gameData, so the new-user upload below sends
        // this state.
        UpdateLocalJSON();
       if(newUser)
        UserLogin.Instance.SaveData(_gameData);
       
    }
    /// <summary>
    /// Only entries already present in PlayersArrowCount and PlayersBowCount are refreshed from the
    /// assets; assets without an entry are never added.
    /// </summary>
    public void UpdateLocalJSON()
    {
       PlayerVO playerVO = ArcheryData.Instance.PlayerVO;

        playerVO.NikName = ArcheryData.Instance.ArcherName;
        playerVO.ScoreVO = ArcheryData.Instance.ScoreVO;
        playerVO.ConfiguredBow = ArcheryData.Instance.ConfiguredBow;
        playerVO.ConfiguredArrow = ArcheryData.Instance.ConfiguredArrow;
        playerVO.PlayingLevel = ArcheryData.Instance.PlayingLevel;
        playerVO.StatisticData = ArcheryData.Instance.StatisticsData;
        foreach (AssetCountInfo vo in playerVO.PlayersArrowCount)
        {
            vo.PurchasedCount = ArcheryData.Instance.Arrows.First(Item => Item.Name == vo.AssetName).Count;
            vo.InstalledCount = ArcheryData.Instance.Arrows.First(Item => Item.Name == vo.AssetName).InstalledCount;
        }
        foreach (AssetCountInfo vo in playerVO.PlayersBowCount)
        {
            AssetData bow = ArcheryData.Instance.Bows.First(Item => Item.Name == vo.AssetName);
            vo.PurchasedCount = bow.Count;
            vo.Locked = bow.Locked;
        }
        // FileMode.Create replaces the whole file, and _gameData holds the same JSON for the next
        // upload.
        playerVO.dateTime = System.DateTime.Now;
        string json = JsonConvert.SerializeObject(playerVO);
        _gameData = json;
        FileLoader.Instance.WriteJSON(FileMode.Create, json);
    }
    public void UpdateGameData()
    {
        UpdateLocalJSON();
        UpdateServerJson();
    }
    /// <summary>
    /// Until UpdateLocalJSON has run, _gameData is null; UserLogin.SaveData uploads only when
    /// signed in and the network is reachable.
    /// </summary>
    void UpdateServerJson()
    {
        UserLogin.Instance.SaveData(_gameData);
    }
    string js;
    /// <summary>
    /// Builds first-run defaults: unlocks the configured bow, gives 20 of the first configured
    /// arrow, adds one Level and one score list per Sessions member, unlocks Practice and sets
    /// level 0.
    /// </summary>
    PlayerVO ConfigurePlayerVO(PlayerVO playerVO)
    {
        playerVO.NikName = "";
        playerVO.PlayersBowCount.First(Item => Item.AssetName == playerVO.ConfiguredBow).Locked = false;
        playerVO.PlayersArrowCount.First(Item => Item.AssetName == playerVO.ConfiguredArrow[0]).PurchasedCount = 20;
        int TotalSessions = Enum.GetNames(typeof(Sessions)).Length;

        // The cast (Sessions)i matches a member only if Sessions values run from 0 to count-1,
        // e.g. three names give 0, 1 and 2.
        for (int i = 0; i < TotalSessions; i++)
        {
            Level level = new Level();
            level.LevelNo = null;
            level.Session = (Sessions)i;
            playerVO.FinishedLevels.Sessionwise.Add(level);
            SessionWiseLevelScore levelScore = new SessionWiseLevelScore();
            levelScore.session = (Sessions)i;
            playerVO.ScoreInfo.Add(levelScore);
        }

        playerVO.SessionLock.Add(Sessions.Practice);
        playerVO.PlayingLevel.LevelNo = 0;
        playerVO.TutorialSeen = false;
        return playerVO;
    }
    void HandleOnUserSignIn(string gameData, bool newUser)
    {
        LoadData(gameData, newUser);
    }
}
