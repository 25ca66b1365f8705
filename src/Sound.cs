/*
 * Asset pairing a SoundNames key with its AudioClip.
 */
using UnityEngine;
[CreateAssetMenu(fileName = "SoundClip", menuName = "Assets/Archery/SoundManager/Sound")]

public class Sound : ScriptableObject
{
    public SoundNames SoundName;
    public AudioClip Clip;
}
