/*
 * Controls two ZoomInOutModule references. SwitchZoom toggles zoomInModul using previousZoomModul
 * as a memory: one call zooms in and records it, the next zooms out and clears it. SwitchSelf
 * instead toggles on the module's own Scaled flag. The public ZoomIN and ZoomOut act on different
 * modules: the zoom-in and the zoom-out module.
 */
using UnityEngine;

public class UIZoomInOutComponent : StructuredBehaviour
{
    [SerializeField]
    private bool ZoomInOnStart;
    [SerializeField]
    public ZoomInOutModule zoomInModul;
    [SerializeField]
    public ZoomInOutModule zoomOutModul;

    private ZoomInOutModule previousZoomModul;

    public override void CollectComponent()
    {
        base.CollectComponent();
        // Zooming in here does not set previousZoomModul.
        if (ZoomInOnStart)
           ZoomIN(zoomInModul);
    }
    public void SwitchZoom()
    {
        if ( previousZoomModul != zoomInModul )
        {
            ZoomIN(zoomInModul);
            if(previousZoomModul)
                previousZoomModul.ZoomOut();
            previousZoomModul = zoomInModul;
        }
        else
        {
            ZoomOut(zoomInModul);
            previousZoomModul = null;
        }
    }
    public void SwitchSelf()
    {
        if(zoomInModul.Scaled)
        {
            zoomInModul.ZoomOut();
        }
        else
        {
            zoomInModul.ZoomIn();
        }
    }
    public void ZoomIN()
    {
        ZoomIN(zoomInModul);
    }
    public void ZoomOut()
    {
        ZoomOut(zoomOutModul);
    }
    void ZoomIN(ZoomInOutModule zooInModel)
    {
        zooInModel.ZoomIn();
    }
    void ZoomOut(ZoomInOutModule zoomOutModel)
    {
        zoomOutModel.ZoomOut();
    }
}
