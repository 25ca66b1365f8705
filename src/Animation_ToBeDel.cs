/*
 * Looks up the scene's UIAnimationModel when components are collected, then calls AddListners to
 * register listeners.
 */
using UnityEngine;

public class Animation_ToBeDel : StructuredBehaviour
{
 

    public override void CollectComponent()
    {
        base.CollectComponent();

        AnimationMod = FindObjectOfType<UIAnimationModel>();

        AddListners();
    }
    [SerializeField]
    UIAnimationModel AnimationMod;

    [SerializeField]
    UIAnimationModel AnmationModelA;
}
