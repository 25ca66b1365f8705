/*
 * Flashes the blood overlay image on damage: it fades out, fades back in, then hides instantly,
 * with each timed step lasting a quarter second.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class HealthBloodShade : StructuredBehaviour
{
    private Image image;
    private Coroutine blinkRoutine;

    public override void CollectComponent()
    {
        base.CollectComponent();
        image = GetComponent<Image>();
    }

    public void Blink()
    {
        // Restarting cancels any blink in progress, so rapid hits each begin a fresh cycle.
        if (blinkRoutine != null) StopCoroutine(blinkRoutine);
        blinkRoutine = StartCoroutine(BlinkEffect());
    }

    IEnumerator BlinkEffect()
    {
        image.DOFade(0f, 0.25f);

        yield return new WaitForSeconds(.25f);

        image.DOFade(1f, 0.25f);

        yield return new WaitForSeconds(.25f);

        image.DOFade(0f, 0f);
    }
}
