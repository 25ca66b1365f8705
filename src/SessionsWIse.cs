/*
 * Serializable list of Level entries; first-run defaults add one per session.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SessionsWise
{
    public List<Level> Sessionwise = new List<Level>();
}
