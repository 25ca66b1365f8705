/*
 * Types two paragraphs into a UI Text one character at a time, and then fades in a canvas.
 * CollectComponent loads the font and both paragraphs from the word library, and GamePlay starts
 * the sequence. ShowFullText lets the reader skip ahead one paragraph per call.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class TypeWriterEffect : StructuredBehaviour
{
    public float delay = 0.1f;
    string currentText = "";
    [SerializeField] private WordNames GamePLayPArt_01;
    [SerializeField] private WordNames GamePLayPArt_02;
    [SerializeField] private UiFadeINOutComponent uifadeComponent;

    [SerializeField] private bool FirstParaPrinting;
    [SerializeField] private bool SecondParaPrinting;

    [SerializeField] private string fullText_01;
    [SerializeField] private string fullText_02;

    public override void CollectComponent()
    {
        base.CollectComponent();
        GetComponent<Text>().font = ArcheryAppData.ArcherySoundData.Instance.CurrentFont;
        // First throws if no entry in the library matches the serialized word.
        fullText_01 = ArcheryAppData.ArcherySoundData.Instance.wordLibrary.Words.
            First(Item => Item.word == GamePLayPArt_01).Value;

        fullText_02 = ArcheryAppData.ArcherySoundData.Instance.wordLibrary.Words.
            First(Item => Item.word == GamePLayPArt_02).Value;

    }

    public override void Begin()
    {
        base.Begin();
        // The canvas starts hidden and is faded in only after the second paragraph.
        uifadeComponent.FadeInCanvas.FadeOut();
    }

    public void GamePlay()
    {
        StartCoroutine(StartGamePlay());
    }

    public void ShowFullText()
    {
        // After the first paragraph has been skipped, SecondParaPrinting is already true, so a
        // second call shows the second paragraph and fades in the canvas.
        if (SecondParaPrinting)
        {
            StopAllCoroutines();
            ShowDirectText(fullText_02);
            uifadeComponent.FadeInCanvas.FadeIn();
            return;
        }
        if (FirstParaPrinting)
        {
            // Stopping the coroutines also cancels the automatic typing of the second paragraph,
            // so only a later call to this method shows it.
            StopAllCoroutines();
            ShowDirectText(fullText_01);
            SecondParaPrinting = true;
        }
    }

    IEnumerator StartGamePlay()
    {
        // The timing runs as 3s, then the first paragraph, then 2s, then the second paragraph,
        // then 1s, and then the fade-in. Each flag is set before its paragraph starts typing.
        if (!FirstParaPrinting)
        {
            yield return new WaitForSeconds(3f);
            FirstParaPrinting = true;
            yield return ShowText(fullText_01);
        }
        if (!SecondParaPrinting)
        {
            yield return new WaitForSeconds(2f);
            SecondParaPrinting = true;
            yield return ShowText(fullText_02);
            yield return new WaitForSeconds(1f);
        }

        uifadeComponent.FadeInCanvas.FadeIn();
    }

    IEnumerator ShowText(string message)
    {
        // The loop runs up to Length inclusive, so the last step shows the whole string. For "Hi",
        // the steps are "", "H" and "Hi", which take 0.3s at the default delay.
        for (int i = 0; i <= message.Length; i++)
        {
            currentText = message.Substring(0, i);
            GetComponent<Text>().text = currentText;
            yield return new WaitForSeconds(delay);
        }
    }

    private void ShowDirectText(string text)
    {
        GetComponent<Text>().text = text;
    }
}
