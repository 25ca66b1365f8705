/*
 * Holds the game near Rate frames per second. It turns off vsync and lifts Unity's own cap, then
 * pads each frame in a coroutine until the next scheduled frame time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SetFrameRate : MonoBehaviour
{
    public float Rate = 30;

    float currentFrameTime;

    // Start is called before the first frame update
    void Start()
    {
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 999;

        currentFrameTime = Time.realtimeSinceStartup;
        StartCoroutine("WaitForNextFrame");

    }

    IEnumerator WaitForNextFrame()
    {
        while (true)
        {
            yield return new WaitForEndOfFrame();
            // The target moves on from the last target, not from now, so a late frame shortens the
            // next wait; at Rate 30 each step is about 33.3 ms.
            currentFrameTime += 1.0f / Rate;
            var t = Time.realtimeSinceStartup;
            // Sleeps until 10 ms before the deadline, then spins the remainder.
            var sleepTime = currentFrameTime - t - 0.01f;
            if (sleepTime > 0)
                System.Threading.Thread.Sleep((int)(sleepTime * 1000));
            while (t < currentFrameTime)
                t = Time.realtimeSinceStartup;
        }
    }
}
