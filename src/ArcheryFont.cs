using UnityEngine;

/// <summary>
/// The font that shows the words of one language (ArcherySoundData.Fonts).
/// </summary>
[System.Serializable]
public class ArcheryFont
{
    public Languages Language;
    public Font font;
}
