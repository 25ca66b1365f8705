/*
 * Shows the archer's health: each assignment updates the slider, blinks the blood overlay and,
 * below 40, tints the slider red.
 */
using UnityEngine;

public class ArcherHealthComponent : StructuredBehaviour
{
    [SerializeField] private SliderComponent healthBar;
    [SerializeField] private HealthBloodShade bloodShade;
    private float _archersHealth;
    public float ArchersHealth { get { return _archersHealth; } set { SetArchersHealth(value); } }

    public override void CollectComponent()
    {
        base.CollectComponent();
        healthBar = GetComponentInChildren<SliderComponent>();
        bloodShade = GetComponentInChildren<HealthBloodShade>();
    }

    private void SetArchersHealth(float value)
    {
        _archersHealth = value;
        healthBar.SliderValue = value;
        bloodShade.Blink();
        // With 30-point hits starting from 100, a health of 40 stays uncoloured and 10 turns red.
        if (value < 40)
        {
            healthBar.SetSlider(Color.red);
        }
    }
}
