/*
 * Copies four on-screen Text values into a new ScoreVO and stores it on ArcheryData's shared
 * instance.
 */
using UnityEngine;
using UnityEngine.UI;
using ArcheryAppData;

public class UpdateScore : MonoBehaviour
{
    [SerializeField]
    private Text totalScore;

    [SerializeField]
    private Text SilverCoin;

    [SerializeField]
    private Text GoldCoin;

    [SerializeField]
    private Text Rubby;

    public void UpdateScr()
    {
        ScoreVO _vo = new ScoreVO();
        // int.Parse throws on empty or non-numeric text, and because the store comes last, a
        // failure leaves the previous ScoreVO in place; the SilverCoin text fills
        // ExperiencePoints.
        _vo.TotalCoins = int.Parse(totalScore.text);
        _vo.GoldCoins = int.Parse(GoldCoin.text);
        _vo.ExperiencePoints = int.Parse(SilverCoin.text);
        _vo.Rubby = int.Parse(Rubby.text);

        ArcheryData.Instance.ScoreVO = _vo;
    }
}
