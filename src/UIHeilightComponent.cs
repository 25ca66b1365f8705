/*
 * Drives the highlight states of its own UIHeilightModule and of every scene module in the same
 * UiFamilyEnum family. SwitchHeilight works like a radio group: it clears every module in the
 * family, then highlights this one. The timed variants set the highlight and remove it after a
 * delay. A blink first cancels the last started click flash, then runs three short flashes.
 * LateCommitProperies must run before these calls, because it builds the family list and finds
 * this object's own module.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UiHeilightComponent : StructuredBehaviour
{
    [SerializeField]
    private List<UIHeilightModule> uihelightModules = new List<UIHeilightModule>();

    [SerializeField]
    private UIHeilightModule UihelightModule;
    [SerializeField]
    private float NormalHeilightTime = 0.33f;
    float BlikedHeilightTime = 0.05f;
    float WarningHilightTime = 2.0f;
    Coroutine clickedHeilight;

    public UiFamilyEnum CompoUI;
    public override void LateCommitProperies()
    {
        base.LateCommitProperies();
        // Rebuilt from scratch each time from the whole scene. This object's module is included
        // when its family matches CompoUI.
        uihelightModules.Clear();
        foreach (var item in FindObjectsOfType<UIHeilightModule>())
        {
            if (item.uiFamily == CompoUI)
            {
                uihelightModules.Add(item);
            }
        }
        UihelightModule = GetComponent<UIHeilightModule>();
    }   
    public void SwitchHeilight()
    {
        /*
         * Resets all Buttons of same type
         */
        foreach (UIHeilightModule item in uihelightModules)
        {
            item.RemoveHeilightButton();
        }
        UihelightModule.SetHeilightButton();
    }
    public void SwitchWarningHeilight()
    {
        UihelightModule.SetWarningButton();
    }
    public void RemoveWarningHilightButton()
    {
        UihelightModule.RemoveWarningHilightButton();
        // Clearing the warning also re-applies the family-wide highlight so this button ends up as
        // the highlighted one.
        SwitchHeilight();
    }
    public void SwitchClickedHeilight()
    {
        /*
       * Calls Function cilcked Heilight with time dealy
       */
        clickedHeilight = StartCoroutine(ClickedHeilight(NormalHeilightTime)); 
    }
    public void SwitchClickedHeilight(float time)
    {
        /*
       * Calls Function cilcked Heilight with time dealy
       */
        clickedHeilight = StartCoroutine(ClickedHeilight(time));
    }
    public void SwitchBlinkedHeilight()
    {
        // Stopping the click flash keeps its delayed RemoveHeilightButton from cutting into the
        // blink.
        if (clickedHeilight != null)
            StopCoroutine(clickedHeilight);
        StartCoroutine(BlinkedHeilight());
    }

    public void SwitchInactiveHeilight()
    {
        UihelightModule.SetButtonInactive();

    }
    public void SwitchActiveHeilight()
    {
        UihelightModule.SetButtonActive();
    }

    IEnumerator ClickedHeilight(float delay)
    {
        UihelightModule.SetHeilightButton();
        yield return new WaitForSeconds(delay);
        UihelightModule.RemoveHeilightButton();
    }
    IEnumerator BlinkedHeilight() //Blinks whole deactivated/activated stock
    {
        // Each round is 0.05 s lit and 0.05 s off, so three rounds take about 0.3 s.
        int blinkCount = 3;
        for (int i = 0; i < blinkCount; i++)
        {
           yield   return StartCoroutine(ClickedHeilight(BlikedHeilightTime));
            yield return new WaitForSeconds(BlikedHeilightTime);
        }
    }
}
