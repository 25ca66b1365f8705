/*
 * On Start, instantiates the referenced addressable asset asynchronously with no parent and keeps
 * no handle to the operation.
 */
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

public class InstanceAddressableAA : MonoBehaviour
{
    public AssetReference refe;
    void Start()
    {
        refe.InstantiateAsync(null, false);
    }
    void Callback()
    {
    }
}
