/*
 * Asset pairing a WordNames key with its localized text Value.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Word", menuName = "Assets/Archery/Localization/Word")]
public class Word : ScriptableObject
{
    public WordNames word;

    public string Value;
}
