/*
 * Serializable session with a nullable level number that starts null; the second constructor
 * copies both fields from another Level.
 */
using System;
using UnityEngine;


[Serializable]
public class Level
{
    public Sessions Session;
    public int? LevelNo;
    public Level()
    {
        Session = Sessions.Practice;
        LevelNo = null;
    }
    public Level(Level level)
    {
        Session = level.Session;
        LevelNo = level.LevelNo;
    }
}
