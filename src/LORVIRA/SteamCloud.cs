/*
 * Once Steam is initialized, replaces the game's save storage with Steam Remote Storage and keeps
 * the displaced storage as a fallback. Loads read a whole file synchronously. Saves start an
 * asynchronous write whose result arrives in OnFileWriteComplete, which only logs failures.
 */
using UnityEngine;
using Steamworks;

namespace LORVIRA
{
    public class SteamCloud : MonoBehaviour, IPrefs
    {
        /// <summary>
        /// Load consults the fallback only when this is true; as initialized, a missing cloud file
        /// yields null.
        /// </summary>
        bool enableFallback = false;
        IPrefs fallback;
        CallResult<RemoteStorageFileWriteAsyncComplete_t> fileWriteCompleted;
        void Awake()
        {
            if(SteamManager.Initialized)
            {
                fileWriteCompleted = CallResult<RemoteStorageFileWriteAsyncComplete_t>.Create(OnFileWriteComplete);
                // Captured before SetStorage, so it holds the previous storage rather than this
                // component.
                fallback = Mivador.GameSaveMgr.shared.Storage;
                Mivador.GameSaveMgr.shared.SetStorage(this);
            }
        }

        void OnFileWriteComplete(RemoteStorageFileWriteAsyncComplete_t ev, bool ioFailure)
        {
            if(ev.m_eResult != EResult.k_EResultOK)
            {
                Debug.LogError($"Error write Steam Cloud: {ev.m_eResult}");
            }
        }

        public byte[] Load(string key)
        {
            if (!SteamRemoteStorage.FileExists(key))
            {
                return enableFallback ? fallback.Load(key) : null;
            }
            
            var size = SteamRemoteStorage.GetFileSize(key);
            var result = new byte[size];
            // A read that returns zero bytes gives null rather than an empty array.
            if (SteamRemoteStorage.FileRead(key, result, size) > 0)
            {
                return result;
            }
            else
            {
                return null;
            }
        }
        
        public void Save(string key, byte[] value)
        {
            if(value == null)
            {
                return;
            }
            uint size = (uint)value.Length;
            var handler = SteamRemoteStorage.FileWriteAsync(key, value, size);
            // Binds the write's call handle so its completion is delivered to OnFileWriteComplete.
            fileWriteCompleted.Set(handler);
        }

        public bool HasKey(string key)
        {
            return SteamRemoteStorage.FileExists(key);
        }

        public void DeleteKey(string key)
        {
            SteamRemoteStorage.FileDelete(key);
        }
    }
}
