/*
 * Serializable score record for one level whose setters return the same instance so calls can
 * chain. Stars come from StarCalculator, either from a score against a required score or from
 * Efficiency against EfficiencyVS, or are set directly.
 */
using UnityEngine;

[System.Serializable]
public class LevelScore
{
    public int score;
    public int stars;
    public Level level = new Level();
    public LevelScore()
    {
        level = new Level();
        score = 0;
        stars = 0;
    }
    public LevelScore SetLevel(Level lev)
    {
        // The comparison is by reference, so the given Level object itself is stored, not a copy.
        if (level != lev)
        {
            level = lev;
        }
        return this;
    }
    public LevelScore SetScore(int scor)
    {
        if (score != scor)
        {
            score = scor;
        }
        return this;
    }
    public LevelScore SetStars(int score, int requiredScore)
    {
       

        // The score argument only feeds the calculator; the score field changes only through
        // SetScore.
        stars = StarCalculator.Instance.CalculateStar(score, requiredScore);
        if(stars==0)
        {

            // Zero stars is logged as an error but still stored.
            Debug.LogError("Zero start");
        }
        return this;
    }
    public LevelScore SetStars(Efficiency efficiency,EfficiencyVS efficiencyVS)
{
       

        stars = StarCalculator.Instance.CalculateStar(efficiency,efficiencyVS);
        return this;
    }
    public LevelScore SetStars(int star)
    {
        stars = star;
        return this;
    }

    public Sessions GetSession()
    {
        return level.Session;
    }
}
