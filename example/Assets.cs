// The data assets a Unity project would hold: arrows, bows, sprites, words, fonts, sounds.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// The static members are initialized in textual order. That order matters: sprites must exist
    /// before Arrows calls Sprite, Arrows before Bows, and wordTable before Words.
    /// </summary>
    public static class GameAssets
    {
        /// <summary>
        /// The cache behind Sprite. Asset images and icon sprites that share a name share one
        /// Sprite object.
        /// </summary>
        static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

        // One line per language, in WordNames order (None first, then the two intro paragraphs).
        static readonly (Languages, string)[] wordTable =
        {
            (Languages.English, "|The city went quiet the night the dead woke up. Only the archers of Area 19 still hold the line.|Train on the practice range, earn coins, forge better arrows and bows, then face the zombies.|Play|Back|Buy|Refill|Next|Replay|Home|Resume|Yes|No|Continue|Skip|Arrows|Bows|Challenges|Practice|Statistics|Settings|Music|Effects|Language|Save|Quit"),
            (Languages.French, "|La ville s'est tue la nuit où les morts se sont réveillés. Seuls les archers de la zone 19 tiennent encore.|Entraîne-toi au tir, gagne des pièces, forge de meilleures flèches et de meilleurs arcs, puis affronte les zombies.|Jouer|Retour|Acheter|Recharger|Suivant|Rejouer|Accueil|Reprendre|Oui|Non|Continuer|Passer|Flèches|Arcs|Défis|Entraînement|Statistiques|Paramètres|Musique|Effets|Langue|Sauvegarder|Quitter"),
            (Languages.Swedish, "|Staden tystnade natten då de döda vaknade. Bara bågskyttarna i område 19 håller stånd.|Träna på skjutbanan, tjäna mynt, smid bättre pilar och bågar och möt sedan zombierna.|Spela|Tillbaka|Köp|Fyll på|Nästa|Spela igen|Hem|Återuppta|Ja|Nej|Fortsätt|Hoppa över|Pilar|Bågar|Utmaningar|Träning|Statistik|Inställningar|Musik|Effekter|Språk|Spara|Avsluta"),
            (Languages.China, "|死者苏醒的那一夜，城市陷入寂静。只有第19区的弓箭手仍在坚守。|在练习场训练，赚取金币，打造更好的箭和弓，然后迎战僵尸。|开始|返回|购买|补充|下一关|重玩|主页|恢复|是|否|继续|跳过|箭|弓|挑战|练习|统计|设置|音乐|音效|语言|保存|退出"),
        };

        /// <summary>
        /// Each arrow gets its price and configuration type. Its image is the cached sprite named
        /// after the arrow, and its counts start at zero.
        /// </summary>
        public static AssetData[] Arrows { get; } =
        {
            Asset("test0", AssetType.Arrow, 50, ConfigType.General),
            Asset("test1", AssetType.Arrow, 120, ConfigType.Moderate),
            Asset("test2", AssetType.Arrow, 250, ConfigType.Fire),
        };

        /// <summary>Bow n holds n + 1 arrow slots (test0…, capacity 10). All locked: the profile unlocks Bow0.</summary>
        public static AssetData[] Bows { get; } = Enumerable.Range(0, 3).Select(n =>
        {
            // Bow n costs n × 400 (0, 400, 800) and weighs 1 + n. Its material is the enum value n
            // steps after NormalWood.
            AssetData bow = Asset("Bow" + n, AssetType.Bow, n * 400, ConfigType.Null);
            bow.Locked = true;
            bow.Weight = 1 + n;
            bow.Material = BowMaterials.NormalWood + n;
            // Each bow gets one slot per arrow it can hold, each slot a fresh BowConfiguration
            // with capacity 10. Bow0 holds test0, Bow1 holds test0 and test1, and Bow2 holds all
            // three.
            bow.arrowConfiguration = Arrows.Take(n + 1).Select(arrow =>
            {
                var slot = ScriptableObject.CreateInstance<BowConfiguration>();
                slot.Arrows = arrow;
                slot.capacity = 10;
                return slot;
            }).ToArray();
            return bow;
        }).ToArray();

        /// <summary>One IconSprite for every ObjectNmaes value.</summary>
        public static ArcherySprites Sprites { get; } = MakeSprites();

        /// <summary>
        /// The list is built in wordTable order, so it holds one library per line of that table.
        /// </summary>
        public static List<WordLibrary> Words { get; } = MakeWords();

        /// <summary>
        /// The three Latin-script languages share a font named Latin; China gets its own Chinese
        /// font.
        /// </summary>
        public static List<ArcheryFont> Fonts { get; } = new List<ArcheryFont>
        {
            new ArcheryFont { Language = Languages.English, font = new Font("Latin") },
            new ArcheryFont { Language = Languages.French, font = new Font("Latin") },
            new ArcheryFont { Language = Languages.Swedish, font = new Font("Latin") },
            new ArcheryFont { Language = Languages.China, font = new Font("Chinese") },
        };

        public static AudioLibrary Audio { get; } = MakeAudio();

        /// <summary>The blank sprite of that name (the same one each time).</summary>
        public static Sprite Sprite(string name)
        {
            // The first request for a name creates the sprite; later requests return that same
            // instance.
            if (!sprites.TryGetValue(name, out Sprite sprite))
                sprites[name] = sprite = new Sprite { name = name };
            return sprite;
        }

        /// <summary>ArcheryData's default record: DataHandler turns it into a new player's profile.</summary>
        public static PlayerVO PlayerTemplate()
        {
            // A new player has Bow0 and test0 configured. The player gets one zero-count entry per
            // arrow and one locked entry per bow, in the order of Arrows and Bows.
            var player = new PlayerVO { ConfiguredBow = "Bow0" };
            player.ConfiguredArrow.Add("test0");
            player.PlayersArrowCount.AddRange(Arrows.Select(a => new AssetCountInfo { AssetName = a.Name }));
            player.PlayersBowCount.AddRange(Bows.Select(b => new AssetCountInfo { AssetName = b.Name, Locked = true }));
            return player;
        }

        static AssetData Asset(string name, AssetType type, int price, ConfigType config)
        {
            var asset = ScriptableObject.CreateInstance<AssetData>();
            // Both the Unity object name and the Name field get the asset's name.
            asset.name = asset.Name = name;
            asset.assetType = type;
            asset.Price = price;
            asset.ConfigType = config;
            asset.Count = asset.InstalledCount = 0;
            asset.Image = Sprite(name);
            return asset;
        }

        static ArcherySprites MakeSprites()
        {
            var set = ScriptableObject.CreateInstance<ArcherySprites>();
            // Each enum value gets four sprites. MainButton, for example, yields MainButton,
            // MainButton_Heilighted, MainButton_Inactive and MainButton_Warning.
            foreach (ObjectNmaes name in Enum.GetValues(typeof(ObjectNmaes)))
            {
                var icon = ScriptableObject.CreateInstance<IconSprite>();
                icon.Name = name;
                icon.IconNormal = Sprite(name + "");
                icon.IconHeilighted = Sprite(name + "_Heilighted");
                icon.InactiveSprite = Sprite(name + "_Inactive");
                icon.WarningHeilightSprite = Sprite(name + "_Warning");
                icon.Scalemode = UnityEngine.UI.Image.Type.Sliced;
                icon.PixelPerUnitMultply = 1;
                set.TogetherSprites.Add(icon);
            }
            return set;
        }

        static List<WordLibrary> MakeWords()
        {
            var libraries = new List<WordLibrary>();
            foreach ((Languages language, string line) in wordTable)
            {
                var library = ScriptableObject.CreateInstance<WordLibrary>();
                library.name = language + "Words";
                library.language = language;
                // The leading '|' makes element 0 empty, and each line splits into 26 parts,
                // indices 0 to 25. Each word is looked up by its enum value's integer, so an enum
                // value above 25 throws IndexOutOfRangeException.
                string[] values = line.Split('|');
                foreach (WordNames name in Enum.GetValues(typeof(WordNames)))
                {
                    var word = ScriptableObject.CreateInstance<Word>();
                    word.word = name;
                    word.Value = values[(int)name];
                    library.Words.Add(word);
                }
                libraries.Add(library);
            }
            return libraries;
        }

        static AudioLibrary MakeAudio()
        {
            var library = ScriptableObject.CreateInstance<AudioLibrary>();
            foreach (SoundNames name in Enum.GetValues(typeof(SoundNames)))
            {
                var sound = ScriptableObject.CreateInstance<Sound>();
                sound.SoundName = name;
                // Each sound gets its own AudioClip, named after its enum value and 0.3 seconds
                // long.
                sound.Clip = new AudioClip { name = name.ToString(), length = 0.3f };
                library.Sounds.Add(sound);
            }
            return library;
        }
    }
}
