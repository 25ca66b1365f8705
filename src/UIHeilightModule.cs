/*
 * Swaps a button's sprite between normal, highlighted, warning and inactive states. While a
 * warning is on, it also tints the button each frame from a gradient driven by an animation curve.
 * The warningHeilight flag gives the warning priority: highlight calls leave the sprite alone
 * until RemoveWarningHilightButton clears the flag, which also ends the tint coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

    [RequireComponent(typeof(UISpriteComponrt))]
    public class UIHeilightModule : StructuredBehaviour
    {
        [SerializeField] SimpleButtonComponent button;
        [SerializeField] public Sprite HeilightedSprite;
        public Sprite NormalSprite;
        [SerializeField] Image ButtonImageComp;

        public UiFamilyEnum uiFamily;
        

        [SerializeField] bool HeilightOnStart;

        [SerializeField] private float speed = 0.2f;
        [SerializeField] private Gradient Gradient;
        [SerializeField] private AnimationCurve curve;

        [SerializeField] bool warningHeilight;
        
        [field: SerializeField] public Sprite WarningHeilightSprite { private get; set; }
        [field: SerializeField] public Sprite InactiveSprite { private get; set; }

        public override void Begin()
        {
            base.Begin();
            Image[] images = GetComponentsInChildren<Image>();
            button = GetComponent<SimpleButtonComponent>();
            // GetComponentsInChildren lists this object first, so its own Image is taken if it has
            // one. If there is no Image at all, the index throws.
            ButtonImageComp = images[0];


            if (HeilightOnStart)
                SetHeilightButton();
        }


        public void SetHeilightButton()
        {
            if (!warningHeilight)
                ButtonImageComp.sprite = HeilightedSprite;
        }

        public void SetWarningButton()
        {

            warningHeilight = true;
            ButtonImageComp.sprite = WarningHeilightSprite;
            StartCoroutine(WarningHilight(ButtonImageComp));
            
        }
        
        public void RemoveWarningHilightButton()
        {
            // Does nothing if Begin has not yet assigned the image.
            if (ButtonImageComp) 
            {
                warningHeilight = false;
                ButtonImageComp.sprite = NormalSprite;
            }
        }


        public void SetButtonInactive()
        {
            ButtonImageComp.sprite = InactiveSprite;
            // Also disables clicks through SimpleButtonComponent; SetButtonActive reverses both
            // the sprite and the clicks.
            button.SetInactive();
        }

        public void SetButtonActive()
        {
            ButtonImageComp.sprite = NormalSprite;
            button.SetAtive();
        }

        public void RemoveHeilightButton()
        {
            if (!warningHeilight)
                ButtonImageComp.sprite = NormalSprite;
        }

        /// <summary>
        /// Each frame advances the curve time by the frame time plus speed, about 0.217 at 60 fps
        /// with a speed of 0.2, and colors the image from the gradient at the curve value. It ends
        /// once the curve reaches 1.05. If the flag is cleared first, it resets the color to white
        /// and stops.
        /// </summary>
        IEnumerator WarningHilight(Image warningImage)
        {
            float curveTime = 0;
            float curveAmount = curve.Evaluate(curveTime);
            
            while (curveAmount < 1.05f)
            {
                curveTime += Time.deltaTime + speed;
                curveAmount = curve.Evaluate(curveTime);
                warningImage.color = Gradient.Evaluate(curveAmount);

                if(warningHeilight is false)
                {
                    ButtonImageComp.color = Color.white;
                    yield break;
                }
                    
                yield return null;
            }
        }
    }
