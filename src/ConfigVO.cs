/*
 * AssetCountInfo records one asset's name, purchase and install counts, shots used and lock flag,
 * all empty, zero or false after construction; ConfigVO keeps a list of them for installed arrows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class AssetCountInfo
{
    public string AssetName;
    public int PurchasedCount;
    public int InstalledCount = 89;
    public int ShotUsed;
    public bool Locked;

    public AssetCountInfo()
    {
        AssetName = "";
        PurchasedCount = 0;
        InstalledCount = 0;
        ShotUsed = 0;
        Locked = false;
    }
}

[Serializable]
public class ConfigVO : ValueObject
{
    public List<AssetCountInfo> InstalledArrow = new List<AssetCountInfo>();

    public ConfigVO()
    {

    }
}
