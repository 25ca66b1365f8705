/*
 * Wraps the object's RectTransform behind cached size and position fields. Each property setter
 * writes the transform and the cache only when the new value differs from the cached one, and
 * DoRectAncheredPosition tweens the anchored position with DOTween over AnimationTime.
 * CollectComponent must run first to find the RectTransform and the parent UiCanvas, and
 * CommitProperies then copies the transform's current values into the cache. If other code moves
 * the transform the cache is not updated, so setting the old cached value is skipped.
 */
using System;
using DG.Tweening;
using MyBox;
using UnityEngine;

public abstract class UIComponent : StructuredBehaviour, IUIComponent
{
    /// <summary>
    /// Inspector toggle that, through MyBox's ConditionalField, shows the three cached vector
    /// fields below it.
    /// </summary>
    [SerializeField]
    bool ShowVector3;

    [SerializeField]
    protected UiCanvas canvas;

    [SerializeField]
    float height = 0;
    [SerializeField]
    float width = 0;

    [ConditionalField("ShowVector3")]
    [SerializeField]
    Vector3 rectPosition = Vector3.zero;

    [ConditionalField("ShowVector3")]
    [SerializeField]
    Vector3 rectLocalPosition = Vector3.zero;

    [ConditionalField("ShowVector3")]
    [SerializeField]
    Vector3 rectAncheredPosition = Vector3.zero;

    public float Height { get => height; set => SetHeight(value); }
    public float Width { get => width; set => SetWidth(value); }
    public Vector3 RectPosition { get => rectPosition; set => SetRectPosition(value); }
    public Vector3 RectLocalPosition { get => rectLocalPosition; set => SetRectLocalPosition(value); }
    public Vector3 RectAncheredPosition { get => rectAncheredPosition; set => SetRectAncheredPosition(value); }
    public Vector3 DoRectAncheredPosition { set => DOSetRectAncheredPosition(value); }

    public RectTransform Rect => _rect;
    public Vector2 DOOffSetMin
    {
        set => DoOffsetMin(value);
    }

    /// <summary>
    /// Tween duration in seconds; Begin sets it back to 0.22, replacing any inspector value.
    /// </summary>
    public float AnimationTime = 0.22f;
    RectTransform _rect;

    void SetHeight(float value)
    {
        if (height != value){
            // sizeDelta matches the rect's size only when its anchors do not stretch; the other
            // axis is kept as it is.
            _rect.sizeDelta = new Vector2(_rect.sizeDelta.x, value);
            height = value;
        }
    }

    void SetWidth(float value)
    {
        if (width != value){
            _rect.sizeDelta = new Vector2(value, _rect.sizeDelta.y);
            width = value;
        }
    }

    void SetRectPosition(Vector3 value){
        if (rectPosition != value)
        {
            _rect.position = value;
            rectPosition = value;
        }
    }

    void SetRectLocalPosition(Vector3 value)
    {
        if (rectLocalPosition != value)
        {
            _rect.localPosition = value;
            rectLocalPosition = value;
        }
    }

    void SetRectAncheredPosition(Vector3 value)
    {
        if (rectAncheredPosition != value)
        {
            _rect.anchoredPosition = value;
            rectAncheredPosition = value;
        }
    }

    void DOSetRectAncheredPosition(Vector3 value)
    {
        if (rectAncheredPosition != value)
        {
            // The cache takes the target at once, so reading RectAncheredPosition during the tween
            // returns where it will end, not where it is.
            _rect.DOAnchorPos(value, AnimationTime);
            rectAncheredPosition = value;
        }
    }

    void DOSetRectAncheredPosition(Vector3 value, Action callBack)
    {
        if (rectAncheredPosition != value)
        {
            // callBack runs once the tween completes; if the value equals the cache, neither the
            // tween nor the callBack runs.
            _rect.DOAnchorPos(value, AnimationTime).OnComplete(()=> {
                callBack();
            });
            rectAncheredPosition = value;
        }
    }

    void DoOffsetMin(Vector2 value)
    {
    }

    public override void Begin()
    {
        base.Begin();
        AnimationTime = 0.22f;
    }

    public override void CollectComponent()
    {
        base.CollectComponent();
        canvas = GetComponentInParent<UiCanvas>();
        _rect = GetComponent<RectTransform>();
    }


    public override void CommitProperies()
    {
        base.CommitProperies();

        height = _rect.sizeDelta.y;
        width = _rect.sizeDelta.x;

        rectPosition = _rect.position;
        rectLocalPosition = _rect.localPosition;
        rectAncheredPosition = _rect.anchoredPosition;
    }
}
