/*
 * Shows a repeating drag hint once the level message has been read, and stops it when an arrow is
 * loaded. At that point it saves that the practice tutorial was seen and removes the pointer and
 * itself.
 */
using System.Collections;
using ArcheryAppData;
using UnityEngine;

public class Level_01_Tutorial : TutorialNav
{
    [SerializeField] private Transform[] HandMovePositions;
    [SerializeField] private ArtificialPointer artificialPointer;
    private bool Break = false;

    public override void CollectComponent()
    {
        base.CollectComponent();
        // When the tutorial was already seen, the hint and this component are destroyed before any
        // listener is added.
        if (ArcheryData.Instance.PracticeTutorialSeen)
        {
            Destroy(artificialPointer.gameObject);
            Destroy(this);
        }
    }

    public override void AddListners()
    {
        base.AddListners();
        LevelMessageButton.OnMessageReadingComplet += HandleOnMessageReadingComplet;
        MainArcher.OnArrowLoad += HandleOnArrowLoad;
    }

    public override void RemoveListners()
    {
        base.RemoveListners();
        LevelMessageButton.OnMessageReadingComplet -= HandleOnMessageReadingComplet;
        MainArcher.OnArrowLoad -= HandleOnArrowLoad;
    }

    IEnumerator StartTutorial()
    {
        while (!Break)
        {
            // This needs at least two hand positions. Each pass is a 3s drag and then a 5s wait,
            // and Break is checked only between passes.
            artificialPointer.Drag(HandMovePositions[0].position, HandMovePositions[1].position, 3f);
            yield return new WaitForSeconds(5f);
        }

    }

    private void HandleOnMessageReadingComplet()
    {
        StartCoroutine(StartTutorial());
    }

    private void HandleOnArrowLoad(AssetData data)
    {
        Break = true;
        ArcheryData.Instance.PracticeTutorialSeen = true;
        SavingRules.Instance.SaveGameData();
        // The one-second delay lets the pointer's current animation carry on briefly before the
        // pointer is removed.
        Destroy(artificialPointer.gameObject, 1f);
        Destroy(this, 1f);
    }
}
