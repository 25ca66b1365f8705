using UnityEngine;

/// <summary>
/// Marks the home screen's root. VideoScreenButton fades its CanvasGroup in once the intro video
/// has played.
/// </summary>
[RequireComponent(typeof(CanvasGroup))]
public class HomeScreen : StructuredBehaviour
{
}
