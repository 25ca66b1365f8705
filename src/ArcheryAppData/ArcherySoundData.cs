/*
 * Holds the audio library, the per-language word libraries and the fonts. Setting Language swaps
 * wordLibrary and CurrentFont to the entries tagged with that language.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;

namespace ArcheryAppData
{
    public class ArcherySoundData : Singleton<ArcherySoundData>
    {
        public AudioLibrary audiLibrary;
        [SerializeField] private List<WordLibrary> Languages = new List<WordLibrary>();
        public List<ArcheryFont> Fonts = new List<ArcheryFont>();
        public WordLibrary wordLibrary;

        [SerializeField] private Languages _language;
        [SerializeField] private Font _currentFont;

        public Languages Language { get => _language; set => SetLanguage(value); }

        public Font CurrentFont { get => _currentFont; set => _currentFont = value; }

        /// <summary>
        /// Both lookups use First, which throws if no entry carries the language. wordLibrary is
        /// assigned before the font lookup and _language is assigned last.
        /// </summary>
        private void SetLanguage(Languages value)
        {
            if (_language != value)
            {
                wordLibrary = Languages.First(Item => Item.language == (value));
                CurrentFont = Fonts.First(Item => Item.Language == value).font;
                _language = value;
            }
        }
    }
}
