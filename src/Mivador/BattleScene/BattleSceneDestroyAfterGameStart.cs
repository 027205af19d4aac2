/*
 * Removes a battle-scene object once the game starts, and can first spawn a replacement through
 * the network manager. It reacts to a start that happened before Awake as well as to the local and
 * network start messages. The _destroy flag lets only the first of these start the removal
 * coroutine.
 */
using System.Collections;
using Mivador.Unit;
using UnityEngine;

namespace Mivador.BattleScene
{
    /// <summary>
    /// 游戏开始后销毁自身
    /// </summary>
    public class BattleSceneDestroyAfterGameStart : MonoBehaviour
	{
        public bool Network_MasterOnly = true; 
		public float DelayDuration;
		public GameObject Replacement;
		public bool SetReplacementToConstructRoot;

        private bool _destroy;

		void Awake()
		{
			Share<MessageCenter>.shared.Register(this);

			if (CurrentBaseT<GameServiceMgr>.current != null && CurrentBaseT<GameServiceMgr>.current.GameStartStatus)
			{
				StartCoroutine(CoDestroy());
				_destroy = true;
			}
		}

		void OnDestroy()
		{
			Share<MessageCenter>.shared.UnRegister(this);
		}

		[OnMessage("WM.GAME.START")]
		void OnMsgGameStart(object w, object l)
		{
            if (_destroy)
				return;
            
            // When Network_MasterOnly is set, non-master clients ignore the local start message
            // and wait for the network one.
            if(!Singleton<SWSNetworkManager>.shared.IsMaster && Network_MasterOnly)
            {
                return;
            }

            StartCoroutine(CoDestroy());

            _destroy = true;
		}

		[OnMessage("WM.NETWORK.GAME.START")]
		void OnMsgNetworkGameStart(object w, object l)
		{
			// Shares the flag with the local start path, so only one of them runs the coroutine.
			if (_destroy)
				return;

			StartCoroutine(CoDestroy());

			_destroy = true;
		}

		IEnumerator CoDestroy()
		{
			// The wait uses real time, so a slowed or zero timeScale does not stretch the delay;
			// with no delay it still waits one frame.
			if (DelayDuration > 0)
				yield return new WaitForSecondsRealtime(DelayDuration);
			else
				yield return null;

			try
			{
				// Only the master spawns the replacement. Any exception here is caught, so the
				// object is still destroyed below.
				if (Replacement != null && Singleton<SWSNetworkManager>.shared.IsMaster)
				{
					var obj = Singleton<SWSNetworkManager>.shared.InstantiateGameObject(Replacement, gameObject.transform.position, gameObject.transform.rotation);
					obj.transform.position = gameObject.transform.position;

					if (SetReplacementToConstructRoot){
						obj.transform.SetParent(BuildConstructing.GOConstructRoot);
					}
				}
			}
			catch
			{

			}
			Destroy(gameObject);
		}

	}
}
