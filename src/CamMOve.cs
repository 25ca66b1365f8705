/*
 * Moves the object 0.2 units along its own negative z each frame.
 */
using UnityEngine;

public class CamMOve : MonoBehaviour
{
    void Update()
    {
         transform.Translate(0f,0f,-.2f);
    }
}
