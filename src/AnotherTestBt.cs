/*
 * Subscribes to the animated button on the same object and calls SwipeInScreen on that button on
 * each click.
 */
using UnityEngine;
using UnityEngine.UI;

    public class AnotherTestBt : StructuredBehaviour
    {
        UIAnimationButtonComponent Button;
        public override void CollectComponent()
        {
            base.CollectComponent();

            Button = GetComponent<UIAnimationButtonComponent>();
        }
        
        public override void AddListners()
        {
            base.AddListners();

            Button.OnClick += Action;
        }

        void Action()
        {
            
            Button.SwipeInScreen();
            
        }
    }
