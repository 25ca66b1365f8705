/*
 * Holds one arrow prefab together: it finds the Arrow body, tip and trail among its children and
 * spawns a follow camera from Resources as a child. ShootArrow is the single launch call. It fires
 * the physics body, starts the trail and schedules the whole object for removal. The tip and
 * camera are exposed so Arrow and ArrowViewCam can reach each other through this component.
 */
using UnityEngine;

public class ArrowComponent : StructuredBehaviour
{
    #region Non-Serialize Variable

    public Arrow arrwo; 

    #endregion

    #region Serializable Variable

    [SerializeField]
    private ArrowTip _arrowTip;

    [SerializeField]
    private ArrowViewCam _arrowCam;

    [SerializeField]
    private AssetData _arrowData;

    [SerializeField]
    private ArrowTrail _arrowTrail;

    #endregion

    #region Accessors

    public ArrowTip ArrowTip
    {
        set { _arrowTip = value; }
        get { return _arrowTip; }
    }
    public ArrowViewCam ArrowCam
    {
        get { return _arrowCam; }
    }

    public AssetData arrowData { get { return _arrowData; } }

    public ArrowTrail ArrowTrail
    {
        get { return _arrowTrail; }
    }

    #endregion

    #region Loading Variables

    protected override void LoadAssets()
    {
        base.LoadAssets();
        // Arrow, tip and trail must already be children of the prefab; a missing one leaves its
        // field null.
        arrwo = GetComponentInChildren<Arrow>();
        _arrowTip = GetComponentInChildren<ArrowTip>();
        _arrowTrail = GetComponentInChildren<ArrowTrail>();
        ArrowViewCam asset = Resources.Load<ArrowViewCam>("View/ArrowView");
        // The camera prefab is loaded from Resources path View/ArrowView and parented here, so it
        // moves and is destroyed with the arrow.
        _arrowCam = Instantiate(asset, transform);
        // Camera starts 6 units ahead of the arrow along its own z (it is the arrow's child).
        Vector3 offsetPlus = new Vector3(0f, 0f, 6f);
        _arrowCam.transform.localPosition = offsetPlus;
    }

    #endregion

    #region Collect Variables

    public override void CollectComponent()
    {
        base.CollectComponent();
    } 

    #endregion

    public void ShootArrow()
    {
        arrwo.Shoot();
        ArrowTrail.ActivateTrail();
        Destroy();
    }

    public void Destroy()
    {
        // Removes the entire arrow object, camera child included, 10 seconds after the call
        // instead of at once.
        Destroy(gameObject, 10f);
    }

}
