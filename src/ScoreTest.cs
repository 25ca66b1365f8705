/*
 * ScoreObject adds nothing to StructuredBehaviour. When a body enters ScoreTest's trigger, the
 * body is stopped and this target's points go out through the static OnHitArrow event, which
 * ScoreTestComp adds up.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScoreObject : StructuredBehaviour
{
   
}

public class ScoreTest : ScoreObject
{
    public int points;

    public delegate void HitArrow(int score);
     public static event HitArrow OnHitArrow;
    bool check;
    public override void CollectComponent()
    {
        base.CollectComponent();

        
    }
    void OnTriggerEnter(Collider other)
    {
        // Expects the entering object to carry a Rigidbody; without one, GetComponent returns null
        // and this line throws before the points are sent.
        other.gameObject.GetComponent<Rigidbody>().velocity=Vector3.zero;
        DispatchOnHitArrow(points);
        Debug.Log("Morethan 2");

    }
    
    public void LoadScne(){
        // Loads the scene at build index 1, replacing the current scene.
        SceneManager.LoadScene(1);
    }
    void DispatchOnHitArrow(int points)
    {
        OnHitArrow?.Invoke(points);
    }
}
