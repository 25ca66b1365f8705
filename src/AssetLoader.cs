/*
 * Loads every arrow and bow prefab from the Resources folders Arrows and Bows into two lists. It
 * then hands the MainArcher on this object the arrows and the single bow named in the saved
 * configuration. Matching goes by asset data Name. It uses the first match, and a name with no
 * loaded prefab makes First throw.
 */
using ArcheryAppData;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AssetLoader : StructuredBehaviour
{
    #region Serialize Variables

    [SerializeField]
    private List<ArrowComponent> _allArrows = new List<ArrowComponent>();

    [SerializeField]
    private List<BowComponent> _allBows = new List<BowComponent>();

    #endregion

    #region Accessors

    public List<ArrowComponent> LoadedArrows
    {
        get { return _allArrows; }
    }

    [SerializeField]
    public List<BowComponent> LoadedBows
    {
        get { return _allBows; }
    }

    #endregion

    #region CollectVariables

    public override void CollectComponent()
    {
        base.CollectComponent();
        MainArcher archer = GetComponent<MainArcher>();
        ArrowComponent[] arrow = Resources.LoadAll<ArrowComponent>("Arrows");
        // Loaded prefabs are appended, so entries assigned in the inspector stay at the front of
        // the list.
        foreach (var item in arrow)
        {
            _allArrows.Add(item);
        }
        BowComponent[] bows = Resources.LoadAll<BowComponent>("Bows");
        foreach (var item in bows)
        {
            _allBows.Add(item);
        }

        // Arrows are added in the order the configuration lists them; a duplicated name adds the
        // same prefab twice.
        foreach (var arrowName in ArcheryData.Instance.ConfiguredArrow)
        {
            archer.ConfiguredArrows.Add(LoadedArrows.First((Item) => Item.arrowData.Name == arrowName));
        }

        // A MainArcher must sit on this GameObject, and the configured bow name must match a
        // loaded bow, or this line throws.
        archer.ConfiguredBow = LoadedBows.First((Item) => Item.BowData.Name == ArcheryData.Instance.ConfiguredBow);
    }

    #endregion

}
