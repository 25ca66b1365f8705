using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the scene at build index 0.
/// </summary>
public class lodf : MonoBehaviour{ public void Loads() {SceneManager.LoadScene(0);}
 }

public class Lodscen : MonoBehaviour{
    void Start()
    {
        StartCoroutine(load());
    }
    /// <summary>
    /// Waits ten seconds, then loads the scene at build index 1.
    /// </summary>
    IEnumerator load()    {        yield return new WaitForSeconds(10);        SceneManager.LoadScene(1);    }}
 /*
Camera Orbit Script – allows the camera to orbit around the target when the left mouse button is held
 */

[AddComponentMenu ("Camera-Control/Mouse Orbit with zoom")]
public class MouseOrbitImproved : MonoBehaviour {

    public Transform target;
    public float distance = 5.0f;
    public float xSpeed = 120.0f;
    public float ySpeed = 120.0f;
    
    public float yMinLimit = -20f;
    public float yMaxLimit = 80f;

    public float distanceMin = .5f;
    public float distanceMax = 15f;

    /// <summary>
    /// Hides the inherited Component.rigidbody member.
    /// </summary>
    private Rigidbody rigidbody;

    float x = 0.0f;
    float y = 0.0f;

    // Use this for initialization
    void Start () 
    {
        // Starts from the current rotation, so the first drag does not snap the camera.
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;

        rigidbody = GetComponent<Rigidbody>();

        // Make the rigid body not change rotation
        if (rigidbody != null)
        {
            // Keeps physics from rotating the camera against the orbit.
            rigidbody.freezeRotation = true;
        }
    }

    void LateUpdate () 
    {
        // Orbit, zoom and collision run only while the left button is held; otherwise the camera
        // stays put.
        if (target && Input.GetMouseButton(0)) 
        {
            
            // Horizontal speed scales with distance, so at distance 5 one unit of mouse movement
            // turns 120 * 5 * 0.02 = 12 degrees.
            x += Input.GetAxis("Mouse X") * xSpeed * distance * 0.02f;
            y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
           
            y = ClampAngle(y, yMinLimit, yMaxLimit);
            Quaternion rotation = Quaternion.Euler(y, x, 0);

            // Each scroll unit changes distance by 5, clamped to 0.5..15.
            distance = Mathf.Clamp(distance - Input.GetAxis("Mouse ScrollWheel")*5, distanceMin, distanceMax);
            

            RaycastHit hit;
            float viewDistance = distance;
            // If something lies between target and camera, the camera comes in to the hit for this
            // frame; the zoom distance is kept.
            if (Physics.Linecast (target.position, transform.position, out hit)) 
            {
                viewDistance = hit.distance;
            }
            Vector3 negDistance = new Vector3(0.0f, 0.0f, -viewDistance);
            
            Vector3 position = rotation * negDistance + target.position;

            transform.rotation = rotation;
            transform.position = position;
        }
    }

    /// <summary>
    /// Wraps once by 360 before clamping; for example, -370 becomes -10, which is then clamped to min..max.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return Mathf.Clamp (angle, min, max);
    }
}
