/*
 * Empty component with no behaviour in Start or Update.
 */
using UnityEngine;

public class LevelEndBSmithButton : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
