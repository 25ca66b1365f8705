/*
 * Empty component with no behaviour in Start or Update.
 */
using UnityEngine;

public class LevelEndMessage : StructuredBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
