/*
 * Hands its AssetData to the EarnArrowByVideoButton found among its children during
 * CollectComponent. Data therefore has to be assigned before that step runs.
 */
using UnityEngine;

/// <summary>
///  Component for refill window
/// </summary>
public class RefillWindowComponent : StructuredBehaviour
{
    [SerializeField]
    private AssetData _data;
    public AssetData Data { get => _data; set => _data = value; }

    private EarnArrowByVideoButton earnArrowByVideoButton;
    public override void CollectComponent()
    {
        base.CollectComponent();
        earnArrowByVideoButton = GetComponentInChildren<EarnArrowByVideoButton>();
        earnArrowByVideoButton.Data = Data;
    }
}
