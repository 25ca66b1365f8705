/*
 * Rotates the door to -110 degrees about local Y over two seconds with a DOTween tween once
 * LevelMessageButton reports the message was read. Its subscription is added and removed alongside
 * the base class listeners.
 */
using UnityEngine;
using DG.Tweening;


public class Door : StructuredBehaviour
{
    bool _open;
    public bool Open { set => SetOpen(value); }

    public override void AddListners()
    {
        base.AddListners();
        LevelMessageButton.OnMessageReadingComplet += HandleOnMessageReadingComplet;

    }
    public override void RemoveListners()
    {
        base.RemoveListners();
        LevelMessageButton.OnMessageReadingComplet -= HandleOnMessageReadingComplet;
    }

    void SetOpen(bool value)
    {

        transform.DOLocalRotate(new Vector3(0, -110, 0), 2);

    }

    private void HandleOnMessageReadingComplet()
    {
        Open = true;
    }

}
