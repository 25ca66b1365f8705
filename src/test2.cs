using UnityEngine;

public class test2 : MonoBehaviour
{
    void Awake()
    {
        // Logs from Awake, so it prints before test's Start.
        Debug.Log("A" + gameObject.name);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
