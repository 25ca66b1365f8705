using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level's sign board: shows the level name that BuildSceneEnv gives it on its Text.
/// </summary>
public class SignBoardComponent : StructuredBehaviour
{
    private Text boardText;
    private string _levelName;

    public string LevelName { get => _levelName; set => SetLevelName(value); }

    public override void CollectComponent()
    {
        base.CollectComponent();
        boardText = GetComponentInChildren<Text>();
    }

    private void SetLevelName(string value)
    {
        _levelName = value;
        // BuildSceneEnv sets the name right after spawning; the Text is looked up here as well in
        // case the board has not been collected yet.
        if (boardText == null)
        {
            boardText = GetComponentInChildren<Text>();
        }
        boardText.text = value;
    }
}
