using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The words of one language, each a Word looked up by its WordNames key (UITextComponent,
/// TypeWriterEffect). ArcherySoundData picks the library whose language is chosen.
/// </summary>
[CreateAssetMenu(fileName = "WordLibrary", menuName = "Assets/Archery/Localization/WordLibrary")]
public class WordLibrary : ScriptableObject
{
    public Languages language;
    public List<Word> Words = new List<Word>();
}
