/*
 * Shows Photon's player count, or localized disconnected text when offline, in a required Text,
 * refreshed every 0.1 s of real time while enabled.
 */
using System.Collections;
using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador
{
    public class Network_UpdateCCU : MonoBehaviour
    {
        [SerializeField, Header("Can not be null")]
        private Text CCU;

        private void OnEnable()
        {
            StartCoroutine(CoUpdate());
        }

        private IEnumerator CoUpdate()
        {
            // A single wait object is reused. Real time keeps the refresh going when
            // Time.timeScale is zero.
            WaitForSecondsRealtime waitrealtime = new WaitForSecondsRealtime(0.1f);
            while(true)
            {
                // Errors from lookup or assignment are swallowed so the loop keeps running.
                try
                {
                    if (PhotonNetwork.IsConnected)
                    {
                        CCU.text = string.Format(Singleton<SWSNetworkManager>.shared.Localized("MP.CountOfPlayer"), PhotonNetwork.CountOfPlayers);
                    }
                    else
                    {
                        CCU.text = Singleton<SWSNetworkManager>.shared.Localized("ClientState.Disconnected");
                    }
                }
                catch
                {
                    // ignored
                }
            
                // Resetting waitTime lets the reused wait object run again each pass.
                waitrealtime.waitTime = 0.1f;
                yield return waitrealtime;
            }
        }
    }
}
