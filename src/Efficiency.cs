/*
 * Component holding the time taken, general arrow total and special arrows used, which
 * StarCalculator compares with EfficiencyVS.
 */
using UnityEngine;

public class Efficiency : MonoBehaviour
{
    public float TimeTaken;
    public int TotalGeneralArrow;
    public int UsedSpecialArrows;
    public Efficiency()
    {
        TimeTaken = 0;
        TotalGeneralArrow = 0;
        UsedSpecialArrows = 0;
    }
   
}
