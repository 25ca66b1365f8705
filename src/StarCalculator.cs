/*
 * Turns a level result into a star count, either from a score percentage or from time and arrow
 * usage.
 */
using UnityEngine;

public class StarCalculator : Singleton<StarCalculator>
{
    public int CalculateStar(int earnedScore, int requiredScore){
        int star = 0;
        // Thresholds are strict: above 60% gives 1 star, above 75% gives 2, above 90% gives 3, and
        // 60% or less gives 0; 45 of 50 is exactly 90%, so it earns 2 stars.
        float per = ((float)earnedScore / requiredScore) *100;
        if (per > 60){
            if (per > 75){
                if (per > 90){
                    star = 3;
                }else{
                    star = 2;
                }
            }else {
                star = 1;
            }
        }
              
        return star;
    }

    public int CalculateStar(Efficiency effiency, EfficiencyVS efficiencyVS){
        int star = 0;
        // Beating TimeTaken under Zombies times 3 while using fewer arrows of both kinds than
        // needed gives 3 stars; every other case gives 2, so this overload never returns 0 or 1.
        if (effiency.TimeTaken < (efficiencyVS.Zombies * 3)){
            if (effiency.TotalGeneralArrow < efficiencyVS.TotalNormalArrowNeeded && effiency.UsedSpecialArrows < efficiencyVS.TotalSpecialArrorNeeded){
                star = 3;
            }else {
                star = 2;
            }
        }else {
           star = 2; 
        }
        return star;
    }
}
