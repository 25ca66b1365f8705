/*
 * Runs the per-arrow camera that renders into a shared render texture. It starts disabled.
 * SetArrowView turns it on and makes Update chase the arrow with a fixed offset while looking at
 * the tip. ShakeView stops the chase and shakes the camera with DOTween. DisableArrowView turns it
 * off after a delay.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;

public class ArrowViewCam : StructuredBehaviour
{
    #region Non-Serial Variables

    [SerializeField]
    private Camera arrowCam;
    private ArrowComponent arrowComp;
    private CreateRenderTexture centex = new CreateRenderTexture();

    [SerializeField]
    private bool follow;
    /// <summary>
    /// Camera offset from the arrow's local position: 15 to the side and 40 behind.
    /// </summary>
    private Vector3 offeset = new Vector3(15f, 0f, -40f);

    #endregion

    #region Collect Variables

    public override void CollectComponent()
    {
        base.CollectComponent();
        arrowCam = GetComponentInChildren<Camera>();
        arrowComp = GetComponentInParent<ArrowComponent>();
        // Starts with a zero delay, so the camera is switched off right after collection.
        DisableArrowView(0.0f);
        // Every arrow camera writes into the same static texture, so whichever camera is enabled
        // is the one shown.
        arrowCam.targetTexture = CreateRenderTexture.renderTexture;
    }

    #endregion

    #region Private Methods

    public void SetArrowView()
    {
        StartCoroutine(SetArrowPontView());
    }

    public void DisableArrowView(float time)
    {
        StartCoroutine(SetGamePointView(time));
    }

    public void ShakeView()
    {
        // Follow is cleared first; otherwise Update would overwrite the shake's position every
        // frame.
        follow = false;
        arrowCam.DOShakePosition(1f);
    }

    /// <summary>
    /// Enables the arrow camera and lets it follow the shot arrow
    /// </summary>
    private IEnumerator SetArrowPontView()
    {
        yield return new WaitForSeconds(0.0f);
        arrowCam.enabled = true;
        follow = true;
    }

    IEnumerator SetGamePointView(float time)
    {
        yield return new WaitForSeconds(time);
        arrowCam.enabled = false;
        follow = false;
    }

    #endregion

    #region Loop

    private void Update()
    {
        if (follow)
        {
            // For an arrow at local (0, 2, 30) this places the camera at (15, 2, -10), then turns
            // it toward the tip.
            arrowCam.transform.localPosition = arrowComp.arrwo.transform.localPosition + offeset;
            arrowCam.transform.LookAt(arrowComp.ArrowTip.transform);
        }
    }

    #endregion

}
