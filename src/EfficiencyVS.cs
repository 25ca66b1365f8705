/*
 * Component holding the zombie count and the normal and special arrows needed, all starting at
 * zero, for star calculation.
 */
using UnityEngine;

public class EfficiencyVS : MonoBehaviour
{
    public int Zombies;
    public int TotalNormalArrowNeeded;
    public int TotalSpecialArrorNeeded;
    public EfficiencyVS()
    {
        Zombies = 0;
        TotalNormalArrowNeeded = 0;
        TotalSpecialArrorNeeded = 0;
    }
 
}
