/*
 * Splits Unity's lifecycle into hooks that subclasses override and chain through base. Awake runs
 * InstanciateComponent, LoadAssets and CollectComponent in that order. OnEnable calls AddListners
 * and OnDisable calls RemoveListners. Start runs Begin, forces a canvas update, waits one second,
 * then runs CommitProperies and LateCommitProperies.
 */
using System.Collections;
using UnityEngine;
/// <summary>
/// Extends the MonoBehaviour general methods
/// To control the life cycle of the monobehaviour
/// </summary>
public class StructuredBehaviour : MonoBehaviour {
    private bool validate;
    public virtual void Awake () {
        InstanciateComponent ();
        LoadAssets ();
        CollectComponent ();
      
    }
    

    public virtual void OnEnable () {
        AddListners ();
    }

    public virtual void AddListners()
    {
    }

    IEnumerator Start () {
        Begin ();
        Canvas.ForceUpdateCanvases ();
        // The delay uses scaled time, so with timeScale at zero the commit hooks never run. It
        // also gives other objects time to enable and subscribe before events fired from
        // CommitProperies.
        yield return new WaitForSeconds (1.0f);
        CommitProperies ();
        LateCommitProperies ();

    }

    public virtual void OnDestroy () {

    }

    protected virtual void InstanciateComponent () { }
    protected virtual void LoadAssets () { }
    public virtual void CollectComponent () { }

    public virtual void Begin () { }
   
    /// <summary>
    /// Sets validate only if a caller starts this as a coroutine.
    /// </summary>
    public virtual IEnumerator CallLater () {
        yield return new WaitForSeconds (0.22f);
        validate = true;
    }

    public virtual void CommitProperies () { }
    public virtual void LateCommitProperies () { }
   

    public virtual void OnDisable () {
        RemoveListners ();
    }
    public virtual void RemoveListners () { }

    /// <summary>
    /// Reruns CommitProperies on demand, outside the Start sequence.
    /// </summary>
    public void Validate () {
        CommitProperies ();
    }
}
