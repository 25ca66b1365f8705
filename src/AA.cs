using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AA : Obstacle
{
    [SerializeField]
    Text t;
    // Start is called before the first frame update
    IEnumerator Start()
    {
        t.text = "Work";
        // Start runs as a coroutine. The text is set before the three-second wait, so nothing
        // waits on it.
        yield return new WaitForSeconds(3f);
    }

    public void Call()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
