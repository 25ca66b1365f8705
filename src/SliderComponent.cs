/*
 * Wraps the Unity Slider on the same object and a separately assigned fill Image, so callers can
 * set the value, the fill colour, or both. CollectComponent must run before any set, because it
 * fetches the slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderComponent : StructuredBehaviour
{
    private Slider slider;
    [SerializeField]
    private Image fill;
    private float _sliderValue;
    /// <summary>
    /// Write-only: the value goes straight to the slider and is not kept for reading.
    /// </summary>
    public float SliderValue { set => SetSliderValue(value); }

    public override void CollectComponent()
    {
        base.CollectComponent();
        slider = GetComponent<Slider>();
    }

    private void SetSliderValue(float value)
    {
        slider.value = value;
    }
    /// <summary>
    /// Sets slider value and changes slider color
    /// </summary>
    /// <param name="value"></param>
    /// <param name="color"></param>
    public void SetSlider(float value,Color32 color)
    {
        slider.value = value;
        fill.color = color;
    }
    public void SetSlider(Color32 color)
    {
        fill.color = color;
    }

}
