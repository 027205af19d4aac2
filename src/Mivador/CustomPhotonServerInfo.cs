/*
 * Turns a serialized list of Photon servers into a locale-filtered runtime list and applies one
 * entry to PhotonNetwork.PhotonServerSettings. The chosen position is saved under
 * "PhotonServerIndex": SelectServer disconnects, then saves and applies a new position, and
 * LoadServerInfoFromPlayerPrefs reapplies the saved one. Positions count entries in the filtered
 * list, so the same saved index can name a different server under a different locale.
 */
using System;
using System.Collections.Generic;
using Photon.Pun;
using UnityEngine;
namespace Mivador
{
    [Serializable]
    public class CustomPhotonServerInfo : ISerializationCallbackReceiver
    {
        /// <summary>
        /// Builds a new list on every read and rewrites Index on the shared items, so Index always
        /// reflects the latest read. Example: ServerList [A tagged "ch", B, C tagged "ch"] gives
        /// [A=0, C=1] when the suffix is "chs" or "cht", and [B=0] otherwise.
        /// </summary>
        public List<CustomPhotonServerInfoItemV2> ServerListRuntime
        {
            get
            {
                List<CustomPhotonServerInfoItemV2> list = new List<CustomPhotonServerInfoItemV2>();
                if (LoadAllServerRegardlessRegion)
                {
                    int num = 0;

                    foreach (var item in ServerList)
                    {
                        item.Index = num++;
                        list.Add(item);
                    }

                }
                else
                {
                    int num = 0;
                    if (LocalizeUtil.Suffix == "chs" || LocalizeUtil.Suffix == "cht")
                    {
                        foreach (var item in ServerList)
                        {
                            if (item.ExtraInfo == "ch")
                            {
                                item.Index = num++;
                                list.Add(item);
                            }
                        }
                    }
                    else
                    {
                        foreach (var item in ServerList)
                        {
                            if (item.ExtraInfo != "ch")
                            {
                                item.Index = num++;
                                list.Add(item);
                            }
                        }
                    }
                }

                return list;
            }
        }

        public CustomPhotonServerInfoItemV2 CurServerInfo
        {
            get;
            private set;
        }

        public void LoadServerInfoFromPlayerPrefs()
        {
            // 从存档载入
            byte[] i = Singleton<GameSaveMgr>.shared.Storage.Load("PhotonServerIndex");
            // Only the upper bound is clamped: a stored 7 with three runtime entries loads index
            // 2.
            int index = Mathf.Min(i != null ? BitConverter.ToInt32(i) : 0, this.ServerListRuntime.Count - 1);
            this.LoadServerInfo(index);
        }

        public void LoadServerInfo(int index)
        {
            index = Mathf.Min(index, this.ServerListRuntime.Count - 1);
            var info = this.ServerListRuntime[index];
            CurServerInfo = info;
            PhotonNetwork.PhotonServerSettings.AppSettings.Server = info.Server;
            PhotonNetwork.PhotonServerSettings.AppSettings.Port = info.Port;
            PhotonNetwork.PhotonServerSettings.AppSettings.AppIdRealtime = info.ID;
            PhotonNetwork.PhotonServerSettings.DevRegion = info.FixedRegion;
            PhotonNetwork.PhotonServerSettings.AppSettings.FixedRegion = info.FixedRegion;
        }

        public void SelectServer(int serverIndex)
        {
            // Any out-of-range index, negative ones included, becomes 0, and that 0 is what gets
            // saved.
            if (serverIndex < 0 || serverIndex >= this.ServerListRuntime.Count)
            {
                serverIndex = 0;
            }

            // Disconnecting first lets NetworkLobby's OnDisconnected reconnect, when its retry
            // flag is set, using the entry loaded below.
            PhotonNetwork.Disconnect();
            // Saved as BitConverter's four raw bytes, the form LoadServerInfoFromPlayerPrefs reads
            // back with ToInt32.
            Singleton<GameSaveMgr>.shared.Storage.Save("PhotonServerIndex", BitConverter.GetBytes(serverIndex));

            this.LoadServerInfo(serverIndex);
        }

        void ISerializationCallbackReceiver.OnAfterDeserialize()
        {
        }

        void ISerializationCallbackReceiver.OnBeforeSerialize()
        {
        }

        public string Server = "";

        public string ID = "";

        /// <summary>
        /// NetworkLobby compares this to each room's "GameVersion" property and hides or refuses
        /// rooms whose value differs.
        /// </summary>
        public string GameVersion = "";

        public List<CustomPhotonServerInfoItemV2> ServerList = new List<CustomPhotonServerInfoItemV2>();

        public int Port;

        /// <summary>
        /// Static, so Unity never serializes it; when true, every server is listed without locale
        /// filtering.
        /// </summary>
        public static bool LoadAllServerRegardlessRegion = false;
    }
    [Serializable]
    public class CustomPhotonServerInfoItemV2
    {
        /// <summary>
        /// Not serialized; ServerListRuntime assigns it the item's position in the filtered list,
        /// and NetworkLobby uses it as the dropdown position.
        /// </summary>
        [NonSerialized]
        public int Index;

        public int Port;

        public string Name = "";

        public string Server = "";

        public string FixedRegion = "";

        public string ID = "";

        public string ExtraInfo = "";
    }
}
