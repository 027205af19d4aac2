// Stand-in for Unity Addressables: loads hand on to Resources. A key is an asset path such as "Assets/UI/Banner.prefab"; it is loaded as the Resources path without the file extension.
using System;
using System.IO;
using System.Threading.Tasks;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace UnityEngine.AddressableAssets
{
    public static class Addressables
    {
        public static AsyncOperationHandle<TObject> LoadAssetAsync<TObject>(object key) where TObject : Object
        {
            return new AsyncOperationHandle<TObject>(Resources.Load<TObject>(ResourcesPath(key.ToString())));
        }

        static string ResourcesPath(string key)
        {
            var extension = Path.GetExtension(key);
            return extension.Length > 0 ? key.Substring(0, key.Length - extension.Length) : key;
        }
    }

    [Serializable]
    public class AssetReference
    {
        [SerializeField]
        string m_AssetGUID;

        public AssetReference(string guid)
        {
            m_AssetGUID = guid;
        }

        public string AssetGUID
        {
            get { return m_AssetGUID; }
        }

        public Object Asset { get; private set; }

        public AsyncOperationHandle<TObject> LoadAssetAsync<TObject>() where TObject : Object
        {
            var handle = Addressables.LoadAssetAsync<TObject>(m_AssetGUID);
            Asset = handle.Result;
            return handle;
        }

        public void ReleaseAsset()
        {
            Asset = null;
        }
    }
}

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    // Loads finish at once, so a completion handler added later runs when it is added.
    public struct AsyncOperationHandle<TObject>
    {
        public AsyncOperationHandle(TObject result)
        {
            Result = result;
        }

        public TObject Result { get; }

        public Task<TObject> Task
        {
            get { return System.Threading.Tasks.Task.FromResult(Result); }
        }

        public event Action<AsyncOperationHandle<TObject>> Completed
        {
            add { value?.Invoke(this); }
            remove { }
        }
    }
}
