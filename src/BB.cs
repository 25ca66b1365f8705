/*
 * Hooks two StructuredBehaviour stages, running each base step first and then logging a marker
 * with the GameObject's name; CollectComponent also calls CommitProperies.
 */
using UnityEngine;
using UnityEngine.UI;

public class BB : StructuredBehaviour
{
    protected override void InstanciateComponent()
    {
        base.InstanciateComponent();
        Debug.Log("First" + gameObject.name);


    }

    public override void CollectComponent()
    {
        base.CollectComponent();
        CommitProperies();
        Debug.Log("Second" + gameObject.name);
    }
}
