/*
 * Each Increase call bumps a serialized counter, then shows counter times mult.
 */
using UnityEngine;
using UnityEngine.UI;

public class IncreaseCount : MonoBehaviour
{
    [SerializeField]
    private Text text;

    [SerializeField]
    private int i;

    public void Increase(int mult)
    {
        i++;
        text.text = (i*mult).ToString();
    }
}
