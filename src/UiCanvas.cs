using UnityEngine;

/// <summary>
/// The canvas's own UIComponent. Every UIComponent below it collects it as its canvas and reads
/// the canvas size from it (UIAnimationModel slides windows off by the canvas Width).
/// </summary>
[RequireComponent(typeof(Canvas))]
public class UiCanvas : UIComponent
{
}
