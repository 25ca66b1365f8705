using ArcheryAppData;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// The level's message window, itself the button that closes it. When the playing level uses a
/// message, its text and video are shown; a click hides the window and raises
/// OnMessageReadingComplet (the door opens, the practice tutorial starts). A level without a message
/// has nothing to read: the window hides at once and the event is raised all the same.
/// </summary>
public class LevelMessageButton : StructuredBehaviour
{
    #region Delegates

    public delegate void MessageReadingComplet();

    #endregion

    #region Events

    public static event MessageReadingComplet OnMessageReadingComplet;

    #endregion

    #region Serialize Variables

    // May be left unset: the text is then the first Text below the window.
    [SerializeField]
    private Text messageText;

    #endregion

    #region Private Variables

    private SimpleButtonComponent button;
    private UIAudioModule uiAudioModule;
    private VideoPlayer videoPlayer;

    #endregion

    #region Collect Variables

    public override void CollectComponent()
    {
        base.CollectComponent();
        button = GetComponent<SimpleButtonComponent>();
        uiAudioModule = GetComponent<UIAudioModule>();
        if (messageText == null)
        {
            messageText = GetComponentInChildren<Text>();
        }
        videoPlayer = GetComponentInChildren<VideoPlayer>();
    }

    #endregion

    #region Commit Properties

    /// <summary>
    /// Runs at Start, after every object of the scene is awake: the texts below have set up their
    /// own content, and the door and tutorial are listening.
    /// </summary>
    public override void Begin()
    {
        base.Begin();
        LevelRequiredData levelData = ArcheryData.Instance.GetLevelRequiredData();
        if (levelData != null && levelData.UseLevelMessage && levelData.LevelMessgae != null)
        {
            ShowMessage(levelData.LevelMessgae);
        }
        else
        {
            MessageRead();
        }
    }

    #endregion

    #region Events Subscriber

    public override void AddListners()
    {
        base.AddListners();
        button.OnClick += ButtonAction;
    }

    public override void RemoveListners()
    {
        base.RemoveListners();
        button.OnClick -= ButtonAction;
    }

    #endregion

    #region Private Methods

    private void ShowMessage(LevelMessage message)
    {
        messageText.text = message.MessageText;
        if (videoPlayer && message.Video)
        {
            videoPlayer.clip = message.Video;
            videoPlayer.Play();
        }
    }

    /// <summary>
    /// The event goes out before the window is hidden, since hiding it removes its listeners.
    /// </summary>
    private void MessageRead()
    {
        if (videoPlayer)
        {
            videoPlayer.Stop();
        }
        DispatchOnMessageReadingComplet();
        gameObject.SetActive(false);
    }

    #endregion

    #region Event Listener

    private void ButtonAction()
    {
        uiAudioModule.ClickSound();
        MessageRead();
    }

    #endregion

    #region Event Dispatch

    private void DispatchOnMessageReadingComplet()
    {
        OnMessageReadingComplet?.Invoke();
    }

    #endregion
}
