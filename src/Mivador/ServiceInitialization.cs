/*
 * Runs once before the first scene loads. It creates the MRGameObject singleton, which attaches
 * the tagged components, starts a coroutine and registers Unity data types with ProtoBufUtil. One
 * frame later, if Photon is not connected, the coroutine switches to offline mode and joins or
 * creates a local room named with the current long date string.
 */
using Photon.Pun;
using Photon.Realtime;
using System;
using System.Collections;
using UnityEngine;

namespace Mivador
{
    public class ServiceInitialization
    {
        static bool _init = false;

        static MRGameObject _mr;

        /// <summary>
        /// 在任何场景上执行加载之前，初始化必要的服务
        /// </summary>
        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
        public static void BeforeSceneLoad()
        {
            Init();
        }

        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.AfterSceneLoad)]
        public static void AfterSceneLoad()
        {
        }

        static void Init()
        {
            // Prevents a second call from repeating any of this setup.
            if(_init)
            {
                return;
            }

            _init = true;

            _mr = MRGameObject.shared;

            Singleton<CoroutineUtil>.shared.StartCoroutine(CoSetOfflineMode(), EnumLifeTime.LIFETIME_SCENE);

            ProtoBufUtil.SupportUnityDataType();
        }

        static IEnumerator CoSetOfflineMode()
        {
            yield return null;

            if (!PhotonNetwork.IsConnected)
            {
                PhotonNetwork.OfflineMode = true;
                PhotonNetwork.JoinOrCreateRoom(DateTime.Now.ToLongDateString(), new RoomOptions(), TypedLobby.Default);
            }

        }

    }

}
