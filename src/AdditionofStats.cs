using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;



/// <summary>
/// Total Shots Taken
/// Total Shots On Target
/// Total Shots On Bulls Eye
/// Total Shots Missed
/// Total Time Played
/// Total Zombie Kills     
///Total Shots Used On Each Bow
/// </summary>
[Serializable]
public class StatisticsData
{
    /// <summary>
    /// Compared by DataHandler to choose between the cloud and local save.
    /// </summary>
    public int TatalShotsTaken;
    public int ShotsOnAim;
    public int ShotsOnBullsEye;
    public int ShotsMissed;
    public float TotalTimeGamePlayed;
    public int TotalZombiKilled;
    public List<ArrowsPerBow> ArrowsPerBowCount;
    /// <summary>
    /// Parameterless constructor lets Newtonsoft.Json build it and starts the bow list empty.
    /// </summary>
    public StatisticsData()
    {
        TatalShotsTaken = 0;
        ShotsOnAim = 0;
        ShotsOnBullsEye = 0;
        ShotsMissed = 0;
        TotalTimeGamePlayed = 0;
        TotalZombiKilled = 0;
        ArrowsPerBowCount = new List<ArrowsPerBow>();
    }
    /// <summary>
    /// Sums the counters, e.g. 40 + 15 shots gives 55, and the shots of each bow by its name.
    /// </summary>
    public StatisticsData(StatisticsData stat1, StatisticsData stat2) : this()
    {
        ShotsMissed = stat1.ShotsMissed + stat2.ShotsMissed;
        ShotsOnAim = stat1.ShotsOnAim + stat2.ShotsOnAim;
        ShotsOnBullsEye = stat1.ShotsOnBullsEye + stat2.ShotsOnBullsEye;
        TatalShotsTaken = stat1.TatalShotsTaken + stat2.TatalShotsTaken;
        TotalTimeGamePlayed = stat1.TotalTimeGamePlayed + stat2.TotalTimeGamePlayed;
        TotalZombiKilled = stat1.TotalZombiKilled + stat2.TotalZombiKilled;
        foreach (ArrowsPerBow item in stat1.ArrowsPerBowCount.Concat(stat2.ArrowsPerBowCount))
        {
            ArrowsPerBow bow = ArrowsPerBowCount.Find(Item => Item.BowName == item.BowName);
            if (bow == null)
            {
                bow = new ArrowsPerBow { BowName = item.BowName };
                ArrowsPerBowCount.Add(bow);
            }
            bow.SHotArrow += item.SHotArrow;
        }
    }

}

[Serializable]
public class ArrowsPerBow
{
    public string BowName;
    public int SHotArrow;

    public ArrowsPerBow()
    {
        // "Null" is a literal name string, not a null reference.
        BowName = "Null";
        SHotArrow = 0;
    }
}
public class AdditionofStats
{
    static StatisticsData Addition(StatisticsData stat1, StatisticsData stat2)
    {
        // The shots of each bow are summed by its name, as the two-record constructor does.
        StatisticsData stat = new StatisticsData
        {
            ShotsMissed = stat1.ShotsMissed + stat2.ShotsMissed,
            ShotsOnAim = stat1.ShotsOnAim + stat2.ShotsOnAim,
            ShotsOnBullsEye = stat1.ShotsOnBullsEye + stat2.ShotsOnBullsEye,
            TatalShotsTaken = stat1.TatalShotsTaken + stat2.TatalShotsTaken,
            TotalTimeGamePlayed = stat1.TotalTimeGamePlayed + stat2.TotalTimeGamePlayed,
            TotalZombiKilled = stat1.TotalZombiKilled + stat2.TotalZombiKilled,
            ArrowsPerBowCount = new StatisticsData(stat1, stat2).ArrowsPerBowCount
        };
        return stat;
    }

}
