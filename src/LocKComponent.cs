using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The button stays disabled until the lock state is first set; each set shows or hides the lock
/// icon.
/// </summary>
public class LockComponent : StructuredBehaviour
{
    [SerializeField]
    private Image LockIcon;
    [SerializeField]
    private Button button;
    [SerializeField]
    private bool _lockState;
    public bool LockState 
    {
        set => SetLockState(value);
        get => _lockState;    
    }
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

    private void SetLockState(bool value)
    {
        if(_lockState != value)
        {
            _lockState = value;
        }
        UpdateUI(value);
    }
}
