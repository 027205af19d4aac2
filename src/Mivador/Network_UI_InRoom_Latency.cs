/*
 * Shows a ping readout refreshed once per second of unscaled time. The local Photon ping is
 * averaged with the master's "Ping" room property when that property exists. The text colour comes
 * from the first Cfgs entry whose threshold is at least the shown value.
 */
using LORVIRA.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador
{
    public class Network_UI_InRoom_Latency : MonoBehaviour
    {
        public Text m_TextPing;
        public Item[] Cfgs;
        private float m_timer;

        public bool AutoHideInSinglePlayerMode;

        private void Awake()
        {
            if (AutoHideInSinglePlayerMode && null == SWSNetworkManager.shared.CurMapInfo)
            {
                gameObject.SetActive(false);
            }
        }

        private void Update()
        {
            var dtime = Time.unscaledDeltaTime;
            // Unscaled time keeps the readout updating when the game's time scale is changed or
            // zero.
            m_timer -= dtime;
            if (m_timer < 0)
            {
                UpdatePing();
            }
        }

        private void UpdatePing()
        {
            m_timer = 1.0f;
            var ping = Photon.Pun.PhotonNetwork.GetPing();
            try
            {
                var r = Photon.Pun.PhotonNetwork.CurrentRoom;
                if (null != r)
                {
                    if (r.CustomProperties.TryGetValue("Ping", out var op))
                    {
                        // A local ping of 80 and a room value of 121 give (80+121)/2 = 100, since
                        // integer division truncates.
                        ping += (int)op;
                        ping /= 2;
                    }
                }
            }
            catch
            {

            }
            // A negative result hides the text instead of showing it.
            if (ping < 0)
            {
                m_TextPing.gameObject.SetActive(false);
                return;
            }
            m_TextPing.text = ping.ToString();
            m_TextPing.gameObject.SetActive(true);
            // Entries are checked in array order. A ping above every threshold uses the last
            // entry's colour, so thresholds 50, 100, 200 with a ping of 300 take the third colour.
            foreach (var item in Cfgs)
            {
                if (ping <= item.ping)
                {
                    m_TextPing.color = item.C;
                    return;
                }
            }
            m_TextPing.color = Cfgs[Cfgs.Length - 1].C;
        }

        [System.Serializable]
        public class Item
        {
            public int ping;
            public Color C;
        }
    }
}
