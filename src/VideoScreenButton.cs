/*
 * Plays the intro video in front of the home screen and reveals the home screen when it ends. At
 * commit the home screen's CanvasGroup is hidden. Then, depending on ArcheryData flags, the video
 * is skipped (already played), played (tutorial seen), or played for 0.33 s and paused until
 * ContinueButton's event resumes it. Finishing the video or clicking the button stops it, fades
 * the home screen in, records VideoPlayed and raises OnVideoPlayed.
 */
using ArcheryAppData;
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.Video;


/// <summary>
///  Button to take user in the home screen
/// </summary>


public class VideoScreenButton : StructuredBehaviour
{

    public delegate void VideoPlayed();
    public static event VideoPlayed OnVideoPlayed;

    [SerializeField,Tooltip("To Grab Canvas Group")]
    private HomeScreen homeScreen;
    private UIAnimationButtonComponent UiAnimButton;
    private VideoPlayer viodeoPlayer;

    private CanvasGroup homeScreenCanvasGrp;

    public override void CollectComponent()
    {
        base.CollectComponent();
        UiAnimButton = GetComponent<UIAnimationButtonComponent>();
        viodeoPlayer = GetComponentInParent<VideoPlayer>();
        homeScreenCanvasGrp = homeScreen.GetComponent<CanvasGroup>();
    }

    public override void AddListners()
    {
        base.AddListners();
        UiAnimButton.OnClick += ButtonAction;
        viodeoPlayer.loopPointReached += OnVideoCompleted;
        ContinueButton.OnContinueButtonPressed += HandleOnContinueButtonPressed;
    }

    public override void RemoveListners()
    {
        base.RemoveListners();
        UiAnimButton.OnClick -= ButtonAction;
        viodeoPlayer.loopPointReached -= OnVideoCompleted;
        ContinueButton.OnContinueButtonPressed -= HandleOnContinueButtonPressed;
    }

    public override void CommitProperies()
    {
        // VideoPlayed takes precedence, so a returning player skips straight to the home screen
        // even if the tutorial was seen.
        if(ArcheryData.Instance.VideoPlayed)
        {
           ButtonAction();
        }
        else if(ArcheryData.Instance.TutorialSeen)
        {
            viodeoPlayer.Play();
        }
        else
        {
            StartCoroutine(PlayPause());
        }
        base.CommitProperies();
        SetCanvas();
    }

    /// <summary>
    /// Setting VideoPlayed here makes the next CommitProperies take the skip branch.
    /// </summary>
    private  void ButtonAction()
    {
        viodeoPlayer.Stop();
        SetCanvasAfterVideoPlayed(homeScreenCanvasGrp).Play();
        ArcheryData.Instance.VideoPlayed = true;
        DispatchOnVideoPlayed();
    }
    /// <summary>
    /// Leaves the video paused about a third of a second in, until HandleOnContinueButtonPressed
    /// resumes it.
    /// </summary>
    private IEnumerator PlayPause()
    {
        viodeoPlayer.Play();
        yield return new WaitForSeconds(0.33f);
        viodeoPlayer.Pause();
    }

    private void OnscreenSwipe(bool state)
    {
        RemoveListners();
    }

    private void OnVideoCompleted(VideoPlayer vp)
    {
        ButtonAction();
    }

    private void HandleOnContinueButtonPressed()
    {
        viodeoPlayer.Play();
    }

    private void SetCanvas()
    {
        homeScreenCanvasGrp.alpha = 0.0f;
        homeScreenCanvasGrp.interactable = false;
    }

    /// <summary>
    /// The fade takes 16.5 / 50 = 0.33 s. The screen only becomes interactable when the fade
    /// completes, so it can't be clicked while fading in.
    /// </summary>
    private Tween SetCanvasAfterVideoPlayed(CanvasGroup canvasGroup)
    {
        Sequence canvasSeq = DOTween.Sequence();
        canvasSeq.Append(homeScreenCanvasGrp.DOFade(1, 16.5f/50.0f)).OnComplete(() => {
            homeScreenCanvasGrp.interactable = true;
        });
        return canvasSeq;
    }

    private void DispatchOnVideoPlayed()
    {
        OnVideoPlayed?.Invoke();
    }
}
