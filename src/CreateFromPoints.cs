/*
 * On Start, clones the path prefab under this object and clears its Bézier rotation. It then moves
 * the path to the first point's local position plus the DIFF offset, logging the pivot before and
 * after.
 */
using UnityEngine;
using PathCreation;
using UnityEngine.UI;

public class CreateFromPoints : MonoBehaviour
{
    public Vector3 DIFF;
    public Transform[] points;
    BezierPath bz;
    public PathCreator path;
    public void Start()
    {
        PathCreator p = Instantiate(path, transform);
        p.bezierPath.Rotation = Quaternion.Euler(0, 0, 0);
        Debug.Log(p.bezierPath.Pivot + "???");
        Debug.Log(DIFF + "DIFF");
        p.bezierPath.Position = points[0].transform.localPosition + DIFF;;
        Debug.Log(p.bezierPath.Pivot + "..");
    }

}
