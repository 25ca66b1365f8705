/*
 * Fills five text fields with shot and kill totals from ArcheryData's StatisticsData. It reads
 * them once, in CommitProperies, and subscribes to no change events.
 */
using ArcheryAppData;
using UnityEngine;

public class StatisticWindowComponent : StructuredBehaviour
{

	[SerializeField]
	private UITextComponent totalArrowShota;
	[SerializeField]
	private UITextComponent arrowsOnTarget;
	[SerializeField]
	private UITextComponent arrowsOnBullesEye;
	[SerializeField]
	private UITextComponent arrowsMissed;
	[SerializeField]
	private UITextComponent totalZombiKilled;

	public override void CommitProperies()
	{
		base.CommitProperies();
		UpdateUI();
	}

	private void UpdateUI()
	{
		StatisticsData statisticsData = ArcheryData.Instance.StatisticsData;
		totalArrowShota.TextContent = statisticsData.TatalShotsTaken.ToString(); 
		arrowsOnTarget.TextContent = statisticsData.ShotsOnAim.ToString(); 
		arrowsOnBullesEye.TextContent = statisticsData.ShotsOnBullsEye.ToString(); 
		arrowsMissed.TextContent = statisticsData.ShotsMissed.ToString();
		totalZombiKilled.TextContent = statisticsData.TotalZombiKilled.ToString();
	}
}
