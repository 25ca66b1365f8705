/*
 * Compares wall-clock milliseconds and Time.time before and after a long busy loop in Awake, with
 * a short coroutine started first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TimeTest : MonoBehaviour
{
    bool validate = false;
    int i;


    private void Awake()
    {
        Debug.Log(System.DateTime.UtcNow.Millisecond + " " + (Time.time * 100f) + ".");
        // StartCoroutine runs s only up to its first yield; the rest resumes on a later frame, so
        // validate stays false for the whole of Awake.
        StartCoroutine(s());
        do
        {
            i++;
        }while (i < 100000000);
        Debug.Log(System.DateTime.UtcNow.Millisecond +" "+ (Time.time * 100f) + ">>>");
    }

    IEnumerator s()
    {
        yield return new WaitForSeconds(0.0001f);
        validate = true;
        Debug.Log("VAl...." + validate);
    }

    // Update is called once per frame
    void Update()
    {
                
    }
}
