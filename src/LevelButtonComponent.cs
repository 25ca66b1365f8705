/*
 * Extends the star display with a lock icon, an overlay image and the button's interactable flag.
 * CollectComponent disables the button, and it becomes interactable again when a lock value
 * different from the stored one is assigned.
 */
using UnityEngine;
using UnityEngine.UI;


public class LevelButtonComponent : StarsComponent
{

    [SerializeField]
    private Image LockIcon;
    [SerializeField]
    private Image OverlayImg;
    [SerializeField]
    private Button button;
    [SerializeField]
    private bool _lockState;
    [SerializeField]
    public bool LockState 
    {
        set => SetLockState(value);
        get => _lockState;    
    }

    private Sprite _overlay;

    public Sprite Overlay { get => _overlay; set => SetOverlay(value); }

    public override void CollectComponent()
    {
        base.CollectComponent();
        button = GetComponent<Button>();
        button.interactable = false;
    }

    private void UpdateUI(bool lockState)
    {
        LockIcon.enabled = lockState;
        button.interactable = true;
    }
    private void UpdateOverLay(Sprite overlay)
    {
        OverlayImg.sprite = overlay;
    }
    /// <summary>
    /// Only a change of value reaches UpdateUI. Assigning the serialized default again therefore
    /// leaves the icon and the disabled button as they were.
    /// </summary>
    private void SetLockState(bool value)
    {
        if(_lockState != value)
        {
            _lockState = value;
            UpdateUI(value);
        }
    }
    private void SetOverlay(Sprite overlay)
    {
        if(_overlay != overlay)
        {
            _overlay = overlay;
            UpdateOverLay(overlay);
        }
    }
}
