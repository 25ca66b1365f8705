/*
 * Scales this object to 1 or 0 with a 0.33-second DOTween, starting from the state chosen by
 * ZoomInOnStart in CollectComponent.
 */
using UnityEngine;
using DG.Tweening;


    public class ZoomInOutModule : StructuredBehaviour
    {
        private Transform transfor;
        float ZoomInOutTime = 0.33f;
        [field: SerializeField] public bool Scaled { get; private set; }

        [SerializeField]
        bool ZoomInOnStart = false;

        public override void CollectComponent()
        {
            base.CollectComponent();

            transfor = gameObject.transform;

            if (ZoomInOnStart)
                ZoomIn();
            else
                ZoomOut();
        }
        
        public void ZoomOut()
        {
            // Scaled changes when the tween starts, not when it finishes. Calls made before
            // CollectComponent do nothing because transfor is still null.
            if (transfor)
            {
                transfor.DOScale(0, ZoomInOutTime);
                Scaled = false;
            }
        }

        public void ZoomIn()
        {
            if (transfor)
            {
            transfor.DOScale(1, ZoomInOutTime);
            Scaled = true;
            }
        }
    }
