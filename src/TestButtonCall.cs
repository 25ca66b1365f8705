/*
 * Each click of the SimpleButtonComponent on this object makes the PopulateButton beside it create
 * five buttons. Both components are found in Awake, before OnEnable attaches the click handler.
 */
using UnityEngine;

public class TestButtonCall : StructuredBehaviour
{
   private SimpleButtonComponent Button;
   private PopulateButton instancer;
   public override void CollectComponent()
   {
       base.CollectComponent();

       Button = GetComponent<SimpleButtonComponent>();
       instancer=GetComponent<PopulateButton>();
   }

   public override void AddListners()
   {
       base.AddListners();
       Button.OnClick+=ButtonAction;
   }
   public override void RemoveListners()
   {
       base.RemoveListners();
       Button.OnClick-=ButtonAction;
   }
   public void ButtonAction()
   {
     instancer.Populate(5);
   }
}
