/*
 * Keeps its GameObject alive across scene loads once components are collected.
 */
using UnityEngine;

public class DoNotDestroy : StructuredBehaviour
{
    public override void CollectComponent()
    {
        DontDestroyOnLoad(this.gameObject);
        Debug.Log("Really");
    }
}
