/*
 * Asset that gathers Sound assets into one editable list.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "SoundLibrary", menuName = "Assets/Archery/SoundManager/Library")]
public class AudioLibrary : ScriptableObject
{
    public List<Sound> Sounds = new List<Sound>();
}
