/*
 * On each click, slides the button's target in, toggles its highlight and plays the click sound,
 * using components looked up on the same GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

    public class ButtonFunctional : StructuredBehaviour
    {
        [SerializeField] UIAnimationButtonComponent Button;
        UiHeilightComponent heilightComponent;
        UIAudioModule uiAudioModule;
      
        public override void CollectComponent()
        {
            base.CollectComponent();

            // This overwrites the serialized Button. All three components must be on this
            // GameObject, or CallAction fails on the one that is missing.
            Button = GetComponent<UIAnimationButtonComponent>();
            heilightComponent = GetComponent<UiHeilightComponent>();
            uiAudioModule = GetComponent<UIAudioModule>();
        }

        public override void AddListners()
        {
            base.AddListners();

            Button.OnClick += CallAction;
        }

        public override void RemoveListners()
        {
            base.RemoveListners();
            Button.OnClick -= CallAction;
        }

        void CallAction()
        {
            Button.SwipeInScreen();
            heilightComponent.SwitchHeilight();
            uiAudioModule.ClickSound();
        }
    }
