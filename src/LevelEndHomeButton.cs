/*
 * Level-end Home button that loads the scene at build index 1.
 */
using UnityEngine;

public class LevelEndHomeButton : LevelEndWindow
{
    public override void CollectComponent()
    {
        base.CollectComponent();
    }

    public override void ButtonAction()
    {
        base.ButtonAction();
        UnityEngine.SceneManagement.SceneManager.LoadScene(1);
    }

}
