/*
 * Sets up a UI Text when components are collected. Colour and font size come from the inspector
 * overrides, or default to grey (212, 212, 212, alpha 225) and size 35. The text is then either
 * localized from _wordName or set from _textContent with the first font. Localized components
 * re-read their word and font whenever SetLanguageButton or LoadHomeScene raise a language event,
 * and UITextComponentPatch localizes again in Begin.
 */
using ArcheryAppData;
using MyBox;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class UITextComponent : StructuredBehaviour, IUITextComponent
{
    [SerializeField]
    WordNames _wordName;

    Text _text;

    [SerializeField]
    string _textContent;

    [SerializeField]
    bool overrideFontSize;

    [ConditionalField("overrideFontSize")]
    [SerializeField]
    int FontSize;

    [SerializeField]
    bool overrideColor;

    [ConditionalField("overrideColor")]
    [SerializeField]
    Color32 color;

    /// <summary>
    /// Only stores the word; the text changes on the next UpdateUI call or language event.
    /// </summary>
    public WordNames WordName { set => _wordName = value; }
    public Text Text => _text;
    public string TextContent { get => _textContent; set => SetTextContent(value); }

    /// <summary>
    /// Needs _text from CollectComponent; assigning the same string leaves the Text untouched.
    /// </summary>
    void SetTextContent(string value)
    {
        if (_textContent != value) {
            _textContent = _text.text = value;
        }
    }

    void SetText(Text value)
    {
        if (_text != value)
        {
            _text = value;
        }
    }

    public override void CollectComponent()
    {
        base.CollectComponent();
        _text = GetComponent<Text>();
        if (overrideColor)
        {
            _text.color = color;
        }
        else
        {
            _text.color = new Color32(212, 212, 212, 225);
        }
        if (overrideFontSize)
        {
            _text.fontSize = FontSize;
        }
        else
        {
            _text.fontSize = 35;
        }

        if (_wordName != WordNames.None)
        { UpdateUI(); }
        else
        {
            _text.text = _textContent;
            // Plain text always uses Fonts[0], whatever the current language.
            _text.font = ArcherySoundData.Instance.Fonts[0].font;
        }
    }

    protected void UpdateUI()
    {
        ChangeLanguage(ArcherySoundData.Instance.Language);
    }

    protected void ChangeLanguage(Languages language)
    {
        // Only the font depends on language; the text is the Value of the first library entry
        // whose word equals _wordName. First throws if no font or word matches.
        if (_wordName != WordNames.None)
        {
            _text.font = ArcherySoundData.Instance.Fonts.First(Item => Item.Language == language).font;
            var word = ArcherySoundData.Instance.wordLibrary.Words.First(Item => Item.word == _wordName);
            _text.text = word.Value;
        }
    }

    public override void AddListners()
    {
        base.AddListners();

        SetLanguageButton.OnLanguageChange += HandleOnLanguageChange;
        LoadHomeScene.OnsystemLanguage += HandleOnLanguageChange;
    }
    public override void RemoveListners()
    {
        base.RemoveListners();
        SetLanguageButton.OnLanguageChange -= HandleOnLanguageChange;
        LoadHomeScene.OnsystemLanguage -= HandleOnLanguageChange;
    }

    void HandleOnLanguageChange(Languages language)
    {
        ChangeLanguage(language);
    }
}

public class UITextComponentPatch : UITextComponent 
{
    public override void Begin()
    {
        base.Begin();

        UpdateUI();
    }
}
