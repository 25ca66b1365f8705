/*
 * Starts the typewriter text only for players who have not seen the tutorial. The listener
 * overrides only forward to the base class.
 */
using UnityEngine;

public class GamePlay : StructuredBehaviour
{
    private UIAnimationModel UIAnimationModel;
    private TypeWriterEffect typeEffect;
    private bool NewUser;


    public override void CollectComponent()
    {
        base.CollectComponent();
        UIAnimationModel = GetComponent<UIAnimationModel>();
        typeEffect = GetComponentInChildren<TypeWriterEffect>();

        // The text starts during component collection, so it does not wait for Begin.
        if (!ArcheryAppData.ArcheryData.Instance.TutorialSeen) typeEffect.GamePlay();
    }

    public override void AddListners()
    {
        base.AddListners();
    }

    public override void RemoveListners()
    {
        base.RemoveListners();
    }
}
