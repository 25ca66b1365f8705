/*
 * Holds a bow's weight and material, taken from its asset data, and animates its string. Loading
 * tweens the thread to a stretched local position with DOTween, and loosing snaps it back.
 */
using DG.Tweening;
using UnityEngine;

public class BowComponent : StructuredBehaviour {


    [SerializeField] private AssetData bowData;
    public AssetData BowData { get { return bowData; } set { bowData = value; } }
    [SerializeField] private int _bowWeight;
    public int BowWeight { get { return _bowWeight; } set { _bowWeight = value; } }
    [SerializeField] private BowMaterials _bowMaterial;
    public BowMaterials BowMaterial { get { return _bowMaterial; } set { _bowMaterial = value; } }
    [SerializeField] public GameObject Thread;
    [SerializeField] public Vector3 InitialPosition = new Vector3(14.64871f, -2.618471f, -1.811074f);
    [SerializeField] public Vector3 StrectchedPosition = new Vector3(64.1f, -45.6f, -1.8f);
    [SerializeField] private GameObject MainBow;
    public GameObject ArrowParent;

    public override void CollectComponent()
    {
        base.CollectComponent();
        _bowMaterial = bowData.Material;
        _bowWeight = bowData.Weight;
        MainBow.transform.localPosition = Vector3.zero;
        // These constants overwrite whatever the inspector set, so any change to the thread
        // positions has to be made here.
        InitialPosition = new Vector3(14.64871f, -2.618471f, -1.811074f);
        StrectchedPosition = new Vector3(64.1f, -45.6f, -1.8f);
    }

    public void LoadingBowAnimation()
    {
        // The 1.2-second tween runs separately from the archer's load clip, whose speed comes from
        // the bow's weight.
        Thread.transform.DOLocalMove(StrectchedPosition, 1.2f);
    }

    public void LoosingBowAnimation()
    {
        Thread.transform.localPosition = InitialPosition;
    }

}
