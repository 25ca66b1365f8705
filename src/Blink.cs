/*
 * Switches its highlight component into blinking mode once, on Start.
 */
using UnityEngine;

public class Blink : MonoBehaviour
{
    private UiHeilightComponent heilightCOmponent;
    

    private void Start()
    {
        heilightCOmponent = GetComponent<UiHeilightComponent>();
        heilightCOmponent.SwitchBlinkedHeilight();
    }
}
