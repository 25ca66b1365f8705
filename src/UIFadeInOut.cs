/*
 * Fades a CanvasGroup in and out with DOTween over 0.33 seconds, switching raycast blocking and
 * interaction on or off at the start of each fade. A static PreviousCanvasGroup is shared by every
 * instance. SwitchUIFadeInOut uses it to fade out whichever group was switched in last, then makes
 * this group the current one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
    public class UIFadeInOut : StructuredBehaviour
    {

        static CanvasGroup PreviousCanvasGroup;

        CanvasGroup CurrentCanvasGroup;
        
        Tween fadeIn;
        Tween fadeOut;


        public override void CollectComponent()
        {

            base.CollectComponent();

            CurrentCanvasGroup = GetComponent<CanvasGroup>();

            fadeIn.SetRecyclable();
            fadeOut.SetRecyclable();
        }


        public void SwitchUIFadeInOut()
        {
            // Skipped on the first switch, when no group has been recorded yet.
            if(PreviousCanvasGroup)
                FadeOut(PreviousCanvasGroup);

            FadeIn(CurrentCanvasGroup,0.33f);

            PreviousCanvasGroup = CurrentCanvasGroup;
        }

        public void Transtion(System.Action CallBack)
        {
            StartCoroutine(Transtion(CurrentCanvasGroup,CallBack));
        }

        public void Transtion(System.Action CallBack,float time)
        {
            StartCoroutine(Transtion(CurrentCanvasGroup, CallBack, time));
        }

        void SwitchFade(CanvasGroup CanvasGrp)
        {
            FadeOut(PreviousCanvasGroup);
            FadeIn(CanvasGrp,0.33f);

        }

        

        public void FadeIn()
        {
            FadeIn(CurrentCanvasGroup, 0.33f);
        }

        public void FadeInImediate()
        {
            FadeIn(CurrentCanvasGroup,0);
        }

        public void FadeOut()
        {
            FadeOut(CurrentCanvasGroup);
        }

        void FadeIn(CanvasGroup canvasGroup,float time)
        {

            fadeIn = canvasGroup.DOFade(1, time);

            canvasGroup.blocksRaycasts = true;
            canvasGroup.interactable = true;
        }
         
        void FadeOut(CanvasGroup canvasGroup)
        {
            if(!canvasGroup)
            {
                Debug.Log(name);
            }

            fadeOut =canvasGroup.DOFade(0, 0.33f);

            canvasGroup.blocksRaycasts = false;
            canvasGroup.interactable = false;
        }

        /// <summary>
        /// The callback runs 0.11 s into the 0.33 s fade-out, while the group is still partly
        /// visible, and the fade-in starts right after it.
        /// </summary>
        IEnumerator Transtion(CanvasGroup canvasGroup,System.Action CallBack)
        {
            FadeOut(canvasGroup);
            yield return new WaitForSeconds(0.11f);
            CallBack();
            FadeIn(canvasGroup, 0.33f);

        }

        /// <summary>
        /// For time = 0.5, the callback runs at 0, the fade-in runs from 0.5 to 1.0, and a 0.33 s
        /// fade-out starts at 1.0.
        /// </summary>
        IEnumerator Transtion(CanvasGroup canvasGroup, System.Action CallBack,float time)
        {
            CallBack();
            yield return new WaitForSeconds(time);
            FadeIn(canvasGroup,time);
            yield return new WaitForSeconds(time);
            FadeOut(canvasGroup);
        }
    }
