using UnityEngine;
using UnityEngine.UI;

public class Testing : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Logs the owning GameObject's name once, before its first frame update.
        Debug.Log(gameObject.name);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
