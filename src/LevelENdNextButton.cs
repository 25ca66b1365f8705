/*
 * Handles the level-end Next button. It picks the latest level to play, records it as the playing
 * level with its required score and loads its scene. It then logs a level-up event to Firebase
 * Analytics.
 */
using ArcheryAppData;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelENdNextButton : LevelEndWindow
{
    private UiHeilightComponent uiHeilightComponent;
    private Scene currentScene;

    #region Load Atributes

    public override void CollectComponent()
    {
        base.CollectComponent();
        uiHeilightComponent = GetComponent<UiHeilightComponent>();
        currentScene = SceneManager.GetActiveScene();
    }

    #endregion

    #region Event Subscriber

    public override void AddListners()
    {
        base.AddListners();
    }

    public override void RemoveListners()
    {
        base.RemoveListners();
    }

    #endregion

    #region EventListeners

    public override void ButtonAction()
    {
        base.ButtonAction();
        uiHeilightComponent.SwitchClickedHeilight();
        PlayNextLevel();
    }

    private void PlayNextLevel()
    {
        Level level = ArcheryData.Instance.GetLatestLevelToPlay();
        // Playing level and required score are set before the scene name is read from
        // GetLevelRequiredData.
        ArcheryData.Instance.PlayingLevel = level;
        ArcheryData.Instance.SetRequiredScore(level);
        // LoadScene finishes on a later frame, so the analytics call after it still runs.
        SceneManager.LoadScene(ArcheryData.Instance.GetLevelRequiredData().SceneToLoad);
        // Level name is logged as session_level, for example Area_19_4.
        Firebase.Analytics.FirebaseAnalytics.LogEvent(
  FirebaseAnalytics.EventLevelUp,
  new Parameter(
    FirebaseAnalytics.ParameterLevelName, $"{level.Session.ToString()}_{level.LevelNo.ToString()}")
);
    }

    #endregion

}
