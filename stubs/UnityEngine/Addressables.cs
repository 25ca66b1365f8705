// Stand-in for Unity Addressables (UnityEngine.AddressableAssets, UnityEngine.ResourceManagement.AsyncOperations): assets the host registers by key, loaded on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public enum AsyncOperationStatus
    {
        None,
        Succeeded,
        Failed
    }

    /// <summary>The shared state behind the handles of one load.</summary>
    internal sealed class AsyncOperation<TObject>
    {
        public TObject Result;
        public AsyncOperationStatus Status = AsyncOperationStatus.None;
        public Action<AsyncOperationHandle<TObject>> Completed;

        public void Complete(TObject result, AsyncOperationStatus status)
        {
            Result = result;
            Status = status;
            Action<AsyncOperationHandle<TObject>> completed = Completed;
            Completed = null;
            completed?.Invoke(new AsyncOperationHandle<TObject>(this));
        }
    }

    public struct AsyncOperationHandle<TObject>
    {
        private readonly AsyncOperation<TObject> operation;

        internal AsyncOperationHandle(AsyncOperation<TObject> operation)
        {
            this.operation = operation;
        }

        /// <summary>Raised when the load ends; a handler added after that is called at once.</summary>
        public event Action<AsyncOperationHandle<TObject>> Completed
        {
            add
            {
                if (operation.Status == AsyncOperationStatus.None)
                {
                    operation.Completed += value;
                }
                else
                {
                    value(this);
                }
            }
            remove { operation.Completed -= value; }
        }

        public TObject Result { get { return operation.Result; } }
    }
}

namespace UnityEngine.AddressableAssets
{
    /// <summary>A serialized reference to an addressable asset by its key (the GUID).</summary>
    [Serializable]
    public class AssetReference
    {
        [SerializeField] private string m_AssetGUID = "";

        public AssetReference()
        {
        }

        public AssetReference(string guid)
        {
            m_AssetGUID = guid;
        }

        /// <summary>The key the asset is registered under.</summary>
        public virtual object RuntimeKey { get { return m_AssetGUID; } }

        /// <summary>Next frame: an instance of the registered prefab under parent (or at the root).</summary>
        public AsyncOperationHandle<GameObject> InstantiateAsync(Transform parent = null, bool instantiateInWorldSpace = false)
        {
            return Addressables.Start<GameObject>(RuntimeKey, prefab =>
                Object.Instantiate(prefab, parent, instantiateInWorldSpace));
        }

        public override string ToString()
        {
            return "[" + m_AssetGUID + "]";
        }
    }

    public static class Addressables
    {
        private static readonly Dictionary<object, Object> assets = new Dictionary<object, Object>();

        /// <summary>Host: makes asset loadable under key (a string, or an AssetReference's RuntimeKey).</summary>
        public static void Register(object key, Object asset)
        {
            lock (assets)
            {
                assets[KeyOf(key)] = asset;
            }
        }

        /// <summary>Loads the asset registered under key (an AssetReference stands for its RuntimeKey) on the next frame.</summary>
        public static AsyncOperationHandle<TObject> LoadAssetAsync<TObject>(object key)
        {
            return Start<TObject>(key, asset => asset);
        }

        internal static AsyncOperationHandle<TObject> Start<TObject>(object key, Func<TObject, TObject> finish)
        {
            AsyncOperation<TObject> operation = new AsyncOperation<TObject>();
            object runtimeKey = KeyOf(key);
            EngineLoop.Post(() =>
            {
                Object asset;
                bool found;
                lock (assets)
                {
                    found = assets.TryGetValue(runtimeKey, out asset);
                }
                if (found && asset is TObject typed && asset != null)
                {
                    operation.Complete(finish(typed), AsyncOperationStatus.Succeeded);
                }
                else
                {
                    Debug.LogError("Addressables: no " + typeof(TObject).Name + " registered under key " + runtimeKey);
                    operation.Complete(default(TObject), AsyncOperationStatus.Failed);
                }
            });
            return new AsyncOperationHandle<TObject>(operation);
        }

        private static object KeyOf(object key)
        {
            AssetReference reference = key as AssetReference;
            return reference != null ? reference.RuntimeKey : key;
        }
    }
}
