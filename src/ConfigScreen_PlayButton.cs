/*
 * Play button on the configuration screen. It records whether any LevelButtons click happened. On
 * its own click it hides the banner, gives highlight and sound feedback, picks the level, loads
 * that session's scene, logs a level-up analytics event and saves game data. Without a prior level
 * click the level is the latest one to play from the shared data; otherwise it is the PlayingLevel
 * the level button already stored.
 */
using System.Collections;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ConfigScreen_PlayButton : StructuredBehaviour
{
    private SimpleButtonComponent button;
    private bool levelSelected;
    private UiHeilightComponent uiHelightComponent;
    private UIAudioModule uiAudioModule;
    public override void CollectComponent()
    {
        base.CollectComponent();
        button = GetComponent<SimpleButtonComponent>();
        uiHelightComponent = GetComponent<UiHeilightComponent>();
        uiAudioModule = GetComponent<UIAudioModule>();
    }
    public override void AddListners()
    {
        base.AddListners();
        button.OnClick += ButtonAction;
        LevelButtons.OnLevelButtonPressed += HandleOnLevelButtonPressed;
    }
    public override void RemoveListners()
    {
        base.RemoveListners();
        button.OnClick -= ButtonAction;
        LevelButtons.OnLevelButtonPressed -= HandleOnLevelButtonPressed;
    }
    private void ButtonAction()
    {
        AdManager.Instance.RequestBanner(false);
        uiHelightComponent.SwitchHeilight();
        uiAudioModule.ClickSound();

        // Default instance, used only if the latest-level lookup throws.
        Level _selectedLevel = new Level();
        if (!levelSelected)
        {
            try
            {
                _selectedLevel = new Level(ArcheryAppData.ArcheryData.Instance.GetLatestLevelToPlay());
            }
            catch
            {
                // Any exception from the lookup falls back to practice level 0.
                _selectedLevel.LevelNo = 0;
                _selectedLevel.Session = Sessions.Practice;
            }
            ArcheryAppData.ArcheryData.Instance.PlayingLevel = _selectedLevel;
            ArcheryAppData.ArcheryData.Instance.SetRequiredScore(_selectedLevel);

            // Practice uses build index 2 and Area_19 uses index 3; any other session starts no
            // load.
            if (_selectedLevel.Session == Sessions.Practice)
            {
                StartCoroutine(LoadScene(2));
            }
            else if (_selectedLevel.Session == Sessions.Area_19)
            {
                StartCoroutine(LoadScene(3));
            }

        }
        else
        {
            _selectedLevel = ArcheryAppData.ArcheryData.Instance.PlayingLevel;
            if (_selectedLevel.Session == Sessions.Practice)
            {
                StartCoroutine(LoadScene(2));
            }
            else if (_selectedLevel.Session == Sessions.Area_19)
            {
                StartCoroutine(LoadScene(3));
            }
        }

        // Level name is the session and number joined by an underscore, e.g. practice level 0
        // gives "Practice_0".
        FirebaseAnalytics.LogEvent(
            FirebaseAnalytics.EventLevelUp,
            new Parameter(
                FirebaseAnalytics.ParameterLevelName,
                _selectedLevel.Session.ToString() + "_" + _selectedLevel.LevelNo.ToString()));
        
        SavingRules.Instance.SaveGameData();
        
    }

    private IEnumerator LoadScene(int scene)
    {
        SceneManager.LoadScene(scene, LoadSceneMode.Single);
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene(scene);
    }

    private void HandleOnLevelButtonPressed(Level level)
    {
        // Only the fact of a press is kept; the level itself is read from PlayingLevel, which the
        // level button sets before raising the event.
        levelSelected = true;
    }
   
}
