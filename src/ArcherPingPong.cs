/*
 * Each frame moves the local x back and forth between 0 and 20, taking ten seconds each way, and
 * keeps y and z.
 */
using UnityEngine;
using ArcheryAppData;

    public class ArcherPingPong : MonoBehaviour
    {
     private void Start()
     {
      var pos = transform.position;
    
     }

     public void Update () 
     {
      transform.localPosition = new Vector3(Mathf.PingPong(Time.time * 2f, 20), transform.localPosition.y, transform.localPosition.z);
      
     }
   }
