/*
 * A MonoBehaviour that declares no fields or methods.
 */
using UnityEngine;
using Newtonsoft.Json;

public class LevelObject : MonoBehaviour
{
   
}
