/*
 * Abstract base for value objects. ScoreVO holds TotalCoins, GoldCoins, Rubby and
 * ExperiencePoints, all zero when new, and its copy constructor takes each one from another
 * ScoreVO, which must not be null.
 */
using System;

public abstract class ValueObject
{
    protected ValueObject()
    {

    }
}

[Serializable]
public class ScoreVO : ValueObject
{
    public int TotalCoins;
    public int GoldCoins;
    public int Rubby;
    public int ExperiencePoints;

    public ScoreVO()
    {
        TotalCoins = 0;
        ExperiencePoints = 0;
        GoldCoins = 0;
        Rubby = 0;
    }

    public ScoreVO(ScoreVO scoreVo)
    {
        TotalCoins = scoreVo.TotalCoins;
        ExperiencePoints = scoreVo.ExperiencePoints;
        GoldCoins = scoreVo.GoldCoins;
        Rubby = scoreVo.Rubby;
    }
}
