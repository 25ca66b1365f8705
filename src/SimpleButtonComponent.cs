/*
 * Wraps a Unity UI Button found on the same object, re-raises its clicks as the OnClick event, and
 * offers helpers that switch whether it can be pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SimpleButtonComponent : StructuredBehaviour
{

    //Variables
    //________________________________________________________//

    public delegate void Click();
    Button Button;
    
    //________________________________________________________//

    public event Click OnClick;

    public override void CollectComponent()
    {
        base.CollectComponent();
        Button = GetComponent<Button>();
    }
    
    public override void AddListners()
    {
        base.AddListners();
        Addlistners(Button);
    }

    void Addlistners(Button button)
    {
        // Unity's bool check skips a Button that is missing or destroyed.
        if (button)
            button.onClick.AddListener(HandleOnClick);
    }
    public override void RemoveListners()
    {
        base.RemoveListners();
        Removelistners(Button);
    }

    public void SetInactive()
    {
        Button.interactable = false;
    }

    public void SetAtive()
    {
        Button.interactable = true;
    }

    public void Intractive(bool value)
    {
        Button.interactable = value;
        // Unlike SetInactive, this also turns off the Image's raycast target, so pointer clicks
        // pass through to whatever lies behind it.
        Button.GetComponent<Image>().raycastTarget = value;
    }

    void Removelistners(Button button)
    {
        if (button)
            button.onClick.RemoveListener(HandleOnClick);
    }

    void HandleOnClick()
    {
        DisptchOnClick();
    }
    
    void DisptchOnClick()
    {
        // The null check lets a click go through when nothing is subscribed.
        if (OnClick != null)
            OnClick();
    }
}
