using UnityEngine;

/// <summary>
/// Level-end Resume button; it raises a static event with no arguments for listeners to resume
/// play.
/// </summary>
public class LevelEndResumeButton : LevelEndWindow
{
    #region Delegates

    public delegate void ResumeButtoPressed();

    #endregion

    #region Events

    public static event ResumeButtoPressed OnResumeButtoPressed;

    #endregion

    #region Event Listener

    public override void ButtonAction()
    {
        base.ButtonAction();
        // Base handling runs before listeners hear the resume press.
        DispatchOnResumeButtoPressed();
    }

    #endregion

    #region Event Dispatch

    private void DispatchOnResumeButtoPressed()
    {
        OnResumeButtoPressed?.Invoke();
    }

    #endregion

}
