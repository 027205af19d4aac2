/*
 * Waits one frame, then in multiplayer polls every CheckFrameRate frames until all players report
 * their map ready, broadcasts WM.GAME.START and removes itself. Single player skips the wait.
 */
using System.Collections;
using UnityEngine;

namespace Mivador
{
    public class GameSendStartMsgOnPlayersReady : MonoBehaviour
    {
        public int CheckFrameRate = 1;

        IEnumerator Start()
        {
            yield return null;

            if (!Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                while(!Singleton<SWSNetworkManager>.shared.IsNetworkAllPlayerMapReady())
                {
                    // Mathf.Max keeps the wait at one frame or more, so a CheckFrameRate of zero
                    // or below still yields.
                    yield return new WaitForFrames(Mathf.Max(1, CheckFrameRate));
                }

                Debug.Log("All Players ready.");
            }

            Debug.Log("Game Start Msg Sent");
            Share<MessageCenter>.shared.SendMessage("WM.GAME.START", null);
            Destroy(this);
        }
    }
}
