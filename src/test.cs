using UnityEngine;

public class test : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Logs from Start, to compare with Awake in test2.
        Debug.Log("A" + gameObject.name);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
