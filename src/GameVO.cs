/*
 * Serializable value object carrying a single AssetCountInfo as GameAssets.
 */
using System;
using UnityEngine;

[Serializable]
public class GameVO : ValueObject
{
    public AssetCountInfo GameAssets;

    public GameVO()
    {

    }
}
