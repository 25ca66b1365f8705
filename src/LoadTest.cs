/*
 * Logs once at Awake and once at Start, so the order Unity calls them shows in the console.
 */
using UnityEngine;

public class LoadTest : MonoBehaviour
{

    [SerializeField]
    private GameObject[] arrows;
    void Awake()
    {
        Debug.Log("Awake");
        
    }
    void Start()
    {
        Debug.Log("Start");
    }
}
