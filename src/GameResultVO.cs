/*
 * Carries a level's outcome: its LevelScore, the score required and the exit state. Each setter
 * assigns only when the value differs and returns the same instance so calls chain, as in
 * result.SetLevelScore(s).SetRequiredScore(50).SetExitState(state).
 */
using UnityEngine;

public class GameResultVO : MonoBehaviour
{
    public LevelScore LevelScore;
    public int RequiredScore;
    public LevelExitStates ExistState;

    public GameResultVO()
    {
        LevelScore = new LevelScore();
        RequiredScore = 0;
        ExistState = LevelExitStates.Null;
    }

    public GameResultVO SetLevelScore(LevelScore levelScore)
    {
        if (LevelScore != levelScore)
        {
            LevelScore = levelScore;
        }

        return this;
    }

    public GameResultVO SetRequiredScore(int requiredScore)
    {
        if (RequiredScore != requiredScore)
        {
            RequiredScore = requiredScore;
        }
        return this;
    }

    public GameResultVO SetExitState(LevelExitStates state)
    {
        if (ExistState != state)
        {
            ExistState = state;
        }

        return this;
    }
}
