/*
 * When CallEffectOnStart is set, commit time triggers SwitchUIFadeInOut on the fade-out canvas
 * first and then on the fade-in canvas. Otherwise it adds nothing to the base commit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class UiFadeINOutComponent : StructuredBehaviour
{
    public UIFadeInOut FadeInCanvas;
    public UIFadeInOut FadeOutCanvas;
    [SerializeField]
    private bool CallEffectOnStart;
    private Image img;
    public override void CommitProperies()
    {
        base.CommitProperies();
        if(CallEffectOnStart)
        {
            FadeOutCanvas.SwitchUIFadeInOut();
            FadeInCanvas.SwitchUIFadeInOut();
        }
    }
}
