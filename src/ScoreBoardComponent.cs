/*
 * Shows the player's score. The total coins animate from the previously shown total, and the other
 * figures are written directly. The board reads ArcheryData's score at commit time and then
 * follows OnScoreChanged, skipping any update that Equals the stored score.
 */
using ArcheryAppData;
using UnityEngine;
/// <summary>
/// Updates UI in scoreboard
/// </summary>
public class ScoreBoardComponent : StructuredBehaviour
{
    ScoreVO _scoreVO = new ScoreVO();
	public ScoreVO ScoreData { get => _scoreVO; set => SetScoreData(value); }

	[SerializeField]
	private UITextComponent SilverCoins;
	[SerializeField]
	private UITextComponent GoldCoins;
	[SerializeField]
	private UITextComponent Rubby;
	[SerializeField]
	private UITextComponent TotalCoins;


	private Warnings warning;
	private int previousScore;

	public override void AddListners()
	{
		base.AddListners();
		ArcheryData.Instance.OnScoreChanged += HandleOnScoreChanged;
	}

	public override void RemoveListners()
	{
		base.RemoveListners();
		ArcheryData.Instance.OnScoreChanged -= HandleOnScoreChanged;
	}

	/// <summary>
	/// The board shows the player's score when the scene opens, then follows OnScoreChanged.
	/// </summary>
	public override void CommitProperies()
	{
		base.CommitProperies();
		ScoreData = ArcheryData.Instance.ScoreVO;
	}

	private void HandleOnScoreChanged(ScoreVO scoreVO)
	{
		ScoreData = scoreVO;
	}

	private void SetScoreData(ScoreVO value)
	{
        // A stored score with equal values causes no UI work or animation.
        if (!_scoreVO.Equals(value))
        {
            _scoreVO = new ScoreVO(value);
            UpdateScoreBoard(value);
        }
	}
    
	/// <summary>
	/// previousScore starts at 0, so the first update animates the total up from zero. Each later
	/// update animates from the total shown before.
	/// </summary>
	private void UpdateScoreBoard(ScoreVO scoreVO)
	{
		StartCoroutine(AnimateNumber.Instance.UpdateN(previousScore, scoreVO.TotalCoins, TotalCoins.Text));
		// The silver coin text is filled from ExperiencePoints.
		SilverCoins.TextContent = "" + scoreVO.ExperiencePoints;
		GoldCoins.TextContent = "" + scoreVO.GoldCoins;
		Rubby.TextContent = "" + scoreVO.Rubby;

        previousScore = scoreVO.TotalCoins;
	}
}
