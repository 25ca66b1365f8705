/*
 * Asset holding the text, image and video clip of a level message.
 */
using UnityEngine;
using UnityEngine.Video;
[CreateAssetMenu(fileName ="LevelMessage" , menuName ="Assets/Archery/Level/LevelMessage")]

public class LevelMessage : ScriptableObject
{
    public string MessageText;
    public Sprite MessageImage;
    public VideoClip Video;
}
