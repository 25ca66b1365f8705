/*
 * Level-end Replay button that reloads the current scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelEndReplayButton : LevelEndWindow
{
    private Scene level;

    public override void CollectComponent()
    {
        base.CollectComponent();
        // The scene is captured at collection time, so replay reloads the scene active then.
        level = SceneManager.GetActiveScene();
    }

    public override void AddListners()
    {
        base.AddListners();
        GameScoreBoard.OnLevelFinished += HandleOnLevelFinish;
    }

    public override void RemoveListners()
    {
        base.RemoveListners();
        GameScoreBoard.OnLevelFinished -= HandleOnLevelFinish;
    }

    public override void ButtonAction()
    {
        base.ButtonAction();
        SceneManager.LoadScene(level.name);
    }

    private void HandleOnLevelFinish(GameResultVO result)
    {
    }

}
