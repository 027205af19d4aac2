/*
 * Shows the ping while connected, and the player count too when that Text is assigned; otherwise
 * shows localized disconnected text. Refreshes every 0.1 s of real time while enabled.
 */
using System.Collections;
using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador
{
    public class Network_UpdatePing : MonoBehaviour
    {
        [SerializeField, Header("Can be null")]
        private Text TextPing;
        [SerializeField, Header("Can not be null")]
        private Text CCU;

        private void Awake()
        {
            // Falls back to a Text on this object when none is assigned.
            if (null == TextPing)
            {
                TextPing = GetComponent<Text>();
            }
        }

        private void OnEnable()
        {
            StartCoroutine(CoUpdate());
        }
        private IEnumerator CoUpdate()
        {
            // Reused real-time wait, not affected by Time.timeScale.
            var waitrealtime = new WaitForSecondsRealtime(0.1f);
            while (true)
            {
                // Failures such as a missing Text are swallowed so the refresh loop continues.
                try
                {
                    if (PhotonNetwork.IsConnected)
                    {
                        TextPing.text = string.Format(Singleton<SWSNetworkManager>.shared.Localized("PhotonNetwork.Ping"), PhotonNetwork.GetPing());
                        // The count is only written when CCU is assigned.
                        if (CCU)
                        {
                            CCU.text = string.Format(Singleton<SWSNetworkManager>.shared.Localized("MP.CountOfPlayer"), PhotonNetwork.CountOfPlayers);
                        }
                    }
                    else
                    {
                        TextPing.text = Singleton<SWSNetworkManager>.shared.Localized("ClientState.Disconnected");
                    }
                }
                catch
                {
                    // ignored
                }

                waitrealtime.waitTime = 0.1f;
                yield return waitrealtime;
            }
        }

        /// <summary>
        /// Maps a region string to a label. Null or empty gives "未知", any value starting with "cn/"
        /// in any letter case (such as "CN/x") gives "已连接", and anything else gives an empty
        /// string.
        /// </summary>
        private string GetReadableServerRegion(string region)
        {
            if (string.IsNullOrEmpty(region))
            {
                return "未知";
            }
            else if (region.StartsWith("cn/", System.StringComparison.OrdinalIgnoreCase))
            {
                return "已连接";
            }
            else
            {
                return "";
            }
        }
    }
}
