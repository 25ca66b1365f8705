/*
 * Drives an on-screen finger pointer that demonstrates drag and tap gestures with DOTween
 * animations. CollectComponent must run first: it finds the finger and fade component and builds a
 * paused tilt tween. Drag schedules its steps through the DragPointer coroutine, and the
 * MovementFinished flag tells Drag whether an earlier drag was cut off. Click and ClickWave move
 * the pointer and then hand CallBack to the fade canvas's Transtion, and CallBack plays the
 * finger's tap motion.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class ArtificialPointer : StructuredBehaviour
{
    [SerializeField] private UiFadeINOutComponent fadeComponent;
    [SerializeField] private Finger finger;
    private Tweener tiltTween;
    private Tweener dragTween;

    private Vector3 initialFingerRotation;

    private bool MovementFinished = true;

    private Sequence seq;

    public override void CollectComponent()
    {
        base.CollectComponent();
        finger = GetComponentInChildren<Finger>();
        // The tween is kept alive and paused, so DragPointer can replay it with Restart on every
        // drag.
        tiltTween = finger.transform.DORotate(new Vector3(40f, 0, 0), 0.7f).SetAutoKill(false);
        tiltTween.Pause();
        fadeComponent = GetComponentInChildren<UiFadeINOutComponent>();
        // This rotation is saved so CallBack can put the finger back after each tap.
        initialFingerRotation = finger.transform.rotation.eulerAngles;

    }

    public void Drag(Vector3 startPosition, Vector3 endPosition, float time)
    {
        // The time is split between moving to the start and dragging to the end. With time 3, each
        // takes 1.5s and the drag begins 1.9s after the call, so the move to the start has already
        // finished.
        float t = time / 2f;
        transform.DOMove(startPosition, t);
        dragTween.Kill();
        dragTween = transform.DOMove(endPosition, t, true).OnComplete(() =>
        {
            fadeComponent.FadeInCanvas.FadeOut();
            finger.transform.rotation = Quaternion.identity;

            MovementFinished = true;

        }).SetAutoKill(false);
        dragTween.Pause();
        // StopCoroutine by name only stops coroutines that were started by name, as on the line
        // below.
        StopCoroutine("DragPointer");

        // A drag that was cut off never reached its OnComplete, so the finger's rotation and the
        // fade are reset here.
        if (MovementFinished == false)
        {
            tiltTween.Pause();
            dragTween.Pause();
            finger.transform.rotation = Quaternion.identity;
            fadeComponent.FadeInCanvas.FadeIn();
        }

        StartCoroutine("DragPointer");


    }

    public void Click(Vector3 position, float time = 1f)
    {
        StartCoroutine(ClickB(position, time));
    }

    public void ClickWave(Vector3 position, float time = .1f)
    {
        StartCoroutine(ClickC(position, time));
    }

    IEnumerator ClickB(Vector3 position, float time)
    {
        var tween = transform.DOMove(position, time);
        yield return tween.WaitForCompletion();
        fadeComponent.FadeInCanvas.Transtion(CallBack, .05f);
    }

    IEnumerator ClickC(Vector3 position, float time)
    {
        // Two taps, with 0.22s between them after each move.
        for (int i = 0; i < 2; i++)
        {
            var tween = transform.DOMove(position, time);
            yield return tween.WaitForCompletion();
            fadeComponent.FadeInCanvas.Transtion(CallBack, .05f);
            yield return new WaitForSeconds(0.22f);

        }
    }

    private void CallBack()
    {
        finger.transform.DOPunchRotation(new Vector3(60, 0, 0), 0.2f, 1, 1f).OnComplete(() =>
        {
            finger.transform.rotation = Quaternion.Euler(initialFingerRotation);
        });
    }


    private IEnumerator DragPointer()
    {
        MovementFinished = false;
        yield return new WaitForSeconds(1f);
        tiltTween.Restart();
        yield return new WaitForSeconds(0.4f);
        fadeComponent.FadeInCanvas.FadeIn();
        yield return new WaitForSeconds(.5f);
        dragTween.Restart();


    }
}
