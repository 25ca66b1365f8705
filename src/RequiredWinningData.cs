/*
 * Plain pair of a required score and the Level it applies to.
 */
using UnityEngine;

public class RequiredWinningData
{
    public int RequiredScore;
    public Level level;
}
