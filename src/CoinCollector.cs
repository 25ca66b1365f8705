using UnityEngine;

/// <summary>
/// A scoring ring of a target. An arrow striking it earns Points of the Coin type, plays Audio and
/// sticks to it (Arrow).
/// </summary>
public class CoinCollector : StructuredBehaviour
{
    public CoinType Coin;
    public int Points;
    public AudioClip Audio;
}
