/*
 * Config-screen option button. A click toggles its highlight, plays the click sound, re-reads its
 * asset from OptionButtonComponent and raises the static OnConfigButtonPressed event with that
 * asset and the serialized capacity; ConfigArrowOptionButton instances match it by name. It also
 * sets its installed count when a refill names its arrow.
 */
using UnityEngine;

public class ConfigButton : OptionButtons
{
    public delegate void ConfigButtonPressed(AssetData data, int capicity);
    public static event ConfigButtonPressed OnConfigButtonPressed;

    [SerializeField] private string _arrowName;
    [SerializeField] private int _capasity;

    public string ArrowName { set => _arrowName = value; }
    public int Capasity { set => _capasity = value; }

    public override void CollectComponent()
    {
        base.CollectComponent();
    }

    /// <summary>
    /// Replaces the base subscriptions without calling them, so this button ignores buy events.
    /// </summary>
    public override void AddListners()
    {
        Button.OnClick += ButtonCall;
        RefillButton.OnRefillButtonPressed += HadleOnRefillButtonPressed;
    }

    public override void RemoveListners()
    {
        Button.OnClick -= ButtonCall;
        RefillButton.OnRefillButtonPressed -= HadleOnRefillButtonPressed;
    }

protected override void ButtonCall()
    {
        UiHilightComponent.SwitchHeilight();
        UiAudioModule.ClickSound();
        dataInButton = OptionButtonComponent.Data;
        DispatchOnConfigButtonPressed(dataInButton, _capasity);
    }

    private void DispatchOnConfigButtonPressed(AssetData data, int capasity) 
    { 
        OnConfigButtonPressed?.Invoke(data, capasity); 
    }

    private void HadleOnRefillButtonPressed(int filledArrow, int remainingArrow, AssetData data)
    {
        if (data.Name == _arrowName)
        {
            OptionButtonComponent.SetInstalledCount(filledArrow);
        }
    }
}
