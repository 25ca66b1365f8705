/*
 * Shows the camera texture from CreateRenderTexture on this RawImage. It subscribes in OnEnable
 * and unsubscribes in OnDisable. Because the texture is broadcast only after CreateRenderTexture's
 * one-second Start delay, this object must be enabled by then to receive it.
 */
using UnityEngine;
using UnityEngine.UI;

public class RenderTexturePerResolution : StructuredBehaviour
{
    [SerializeField]
    private RawImage redereScreen;
    public override void CollectComponent()
    {
        base.CollectComponent();
        
        // Overwrites any Inspector assignment with the RawImage on this same object.
        redereScreen = GetComponent<RawImage>();
    }

    public override void AddListners()
    {
        base.AddListners();
        CreateRenderTexture.OnCameraTextureRender += HandleOnCameraTextureRender;
    }
    public override void RemoveListners()
    {
        base.RemoveListners();
        CreateRenderTexture.OnCameraTextureRender -= HandleOnCameraTextureRender;
    }

    void HandleOnCameraTextureRender(RenderTexture texture)
    {
        redereScreen.texture = texture;
    }
}
