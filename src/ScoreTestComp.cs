/*
 * Adds the points from every ScoreTest's OnHitArrow into a running total, shown on the Text on
 * this object. The handler is attached in OnEnable and detached in OnDisable.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreTestComp : StructuredBehaviour
{
   
    private int Totalpoints = 0;
    public UIZoomInOutComponent REesult;
    
    public override void AddListners()
    {
        base.AddListners();
        ScoreTest.OnHitArrow += IncreaseScore;
    }

    public override void RemoveListners()
    {
        base.RemoveListners();
        ScoreTest.OnHitArrow -= IncreaseScore;
    }
    void UpdateScore(int points)
    {
        Totalpoints += points;
        GetComponent<Text>().text = Totalpoints.ToString();
        // For example, hits worth 20, 20 and 20 give 60, which passes 50 and zooms the result in.
        // Every later hit calls ZoomIN again.
        if (Totalpoints > 50)
        {
            REesult.ZoomIN();
        }
    }

    void IncreaseScore(int points)
    {
        UpdateScore(points);
        
    }
}
