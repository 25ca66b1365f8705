/*
 * Serializable list of level scores grouped under one session.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class SessionWiseLevelScore
{
    public Sessions session;
    public List<LevelScore> SessionWiseScore = new List<LevelScore>();
}
