/*
 * Two components drive rows of the room list UI. Network_UI_RoomList_Latency shows a ping that
 * blends the local Photon ping with the room's advertised "Ping" property, refreshes it once per
 * unscaled second, and colors it by threshold. UI_Network_RoomList_Item fills a row from a room's
 * info and room custom properties. Its toggle sits in the parent ToggleGroup and sets the list
 * view's CurrentInfo, and a double click on the row joins the room.
 */
using UnityEngine;
using UnityEngine.UI;
using Mivador.UI;
using UnityEngine.EventSystems;

namespace Mivador
{
    public class Network_UI_RoomList_Latency : MonoBehaviour
    {
        /// <summary>
        /// One threshold entry: a ping limit and the color used when the ping is at or below it.
        /// </summary>
        [System.Serializable]
        public class Item
        {
            public int ping;
            public Color C;
        }
        public Text m_Text;
        /// <summary>
        /// The first entry whose ping is greater than or equal to the measured value wins, so
        /// entries should run in ascending order; above every limit, the last entry's color is
        /// used.
        /// </summary>
        public Item[] Cfgs;

        Photon.Realtime.RoomInfo m_roomInfo; 
        public void UpdatePing(Photon.Realtime.RoomInfo ri)
        {
            // The room is stored for the per-second refresh in Update, then the text is refreshed
            // at once.
            m_roomInfo = ri;
            if (ri == null)
            {
                m_Text.enabled = false;
                return;
            }
            if (ri.CustomProperties.TryGetValue("Ping", out object pingV))
            {
                _ = (int)pingV;
            }
            UpdatePing();
        }
        /// <summary>
        /// Counts down in unscaled seconds. When it drops below 0, Update refreshes the text, and
        /// the refresh sets it back to 1.
        /// </summary>
        float m_timer;

        void Update()
        {
            m_timer -= Time.unscaledDeltaTime;
            if (m_timer<0)
            {
                UpdatePing();
            }
        }
        private void UpdatePing()
        {
            m_timer = 1;
            var ri = m_roomInfo;
            if (ri == null)
            {
                m_Text.enabled = false;
                return;
            }
            var cp =  ri.CustomProperties;
            // The local ping is averaged with the room's value. Example: a local ping of 80 and a
            // room Ping of 40 give (80 + 40) / 2 = 60. If the stored value is not an int, the
            // exception is swallowed and the local ping is shown alone.
            int ping = Photon.Pun.PhotonNetwork.GetPing();
            try { 
                if (cp.TryGetValue("Ping", out object pingV))
                {
                    ping += (int)pingV;
                    ping /= 2; 
                }
            }catch { }

            // A negative result hides the text instead of showing a number.
            if (ping < 0)
            {
                m_Text.enabled = false;
                return;
            }

            m_Text.enabled = true;
            m_Text.text = ping.ToString();
            // Example thresholds 50, 100, 200: a ping of 60 takes the second color, and 300
            // matches none and takes the last entry's color.
            foreach (var cfg in Cfgs)
            {
                if (ping <= cfg.ping)
                {
                    m_Text.color = cfg.C;
                    return;
                }
            }
            m_Text.color = Cfgs[Cfgs.Length - 1].C; 
        }
    } 
    public class UI_Network_RoomList_Item : MonoBehaviour
    {
        public Text RoomName;
        public Text PlayerCount;
        public Text PlayerName;
        public GameObject IconLock;
        public Toggle Toggle;
        Network_RoomListV2 m_roomListView;
        Network_Lobby_RoomItemRow_InfoV2 m_info;

        public Network_UI_RoomList_Latency m_Latency;

        /// <summary>
        /// Static, so every row shares the last click; a second click at the same position on any
        /// row within the time limit counts as a double click.
        /// </summary>
        static Vector2 lastMousePos;
        static float lastMouseClick;
        private void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                var cam = FindObjectOfType<Camera>();
                // Each row tests the click against its own rectangle, using the camera that
                // FindObjectOfType returns. A click outside leaves the shared click state
                // unchanged.
                if (!RectTransformUtility.RectangleContainsScreenPoint(GetComponent<RectTransform>(), Input.mousePosition, cam))
                {
                    return;
                }

                var dt = Time.time - lastMouseClick;
                // A double click needs the exact same screen position and less than 0.3 seconds
                // since the previous click inside a row.
                if (lastMousePos==(Vector2)Input.mousePosition && dt < 0.3)
                { 
                    m_roomListView.JoinRoom(m_info);
                }

                lastMouseClick = Time.time;
                lastMousePos = Input.mousePosition;
            }
        }

        public GameObject ObserverRoot;

        public void UpdateUI(Network_RoomListV2 roomlist, Network_Lobby_RoomItemRow_InfoV2 info)
        {
            m_roomListView = roomlist;
            m_info = info;

            // A null info blanks the row: texts empty, lock and observer hidden, latency hidden,
            // and the toggle off and not clickable.
            if (info == null)
            {
                m_strRoom = "";
                PlayerName.text = "";
                RoomName.text = "";
                PlayerCount.text = "";
                IconLock.gameObject.SetActive(false);
                Toggle.isOn = false;
                Toggle.interactable = false;
                m_Latency.UpdatePing(null);
                ObserverRoot.SetActive(false); 
                return;
            }

            Toggle.interactable = true;

            m_strRoom = info.RoomInfo.Name;
            PlayerName.text = info.Creator;
            RoomName.text = info.MapInfo.LocalizedMapName;

            // The lock icon shows whenever PswMd5 is non-empty.
            IconLock.gameObject.SetActive(!string.IsNullOrEmpty(info.PswMd5));

            // Setting isOn can fire the Awake listener. Turning it on reassigns the same
            // CurrentInfo; turning it off while this row is not current changes nothing.
            if (m_roomListView.CurrentInfo == m_info)
            {
                Toggle.isOn = true;
            }
            else
            {
                Toggle.isOn = false;
            }

            m_Latency.UpdatePing(info.RoomInfo);
            

            // If "AllowObserver" is missing, not a bool, or an observer count cast throws, the
            // observer area is hidden.
            try
            { 
                if (info.RoomInfo.CustomProperties.TryGetValue("AllowObserver", out object obOpen))
                { 
                    bool allowOb = (bool)obOpen;
                    ObserverRoot.SetActive(allowOb);
                    if (allowOb)
                    {
                        var (curOb, maxOb) = GetOB(info.RoomInfo);
                        ObserverRoot.GetComponentInChildren<Text>().text = string.Format("{0}/{1}", curOb, maxOb);
                    }
                }
                else
                {
                    ObserverRoot.SetActive(false);
                }
            }
            catch 
            {
                ObserverRoot.SetActive(false);
            }

            // This call is outside the try, so a non-int count property throws here.
            var (curPlaying, maxplaying) = GetPlaying(info.RoomInfo);
            PlayerCount.text = string.Format("{0}/{1}", curPlaying, maxplaying);
        }
        (int cur, int max) GetOB(Photon.Realtime.RoomInfo info)
        {
            // Missing keys count as 0. Example: MaxOBCount 4 and CurOBCount 1 display as "1/4".
            int maxpc = 0;
            int pc = 0;
            if (info.CustomProperties.TryGetValue("MaxOBCount", out object maxpcob))
            {
                maxpc = (int)maxpcob;
            }
            if (info.CustomProperties.TryGetValue("CurOBCount", out object pcob))
            {
                pc = (int)pcob;
            }
            return (pc, maxpc);
        }
        (int cur,int max) GetPlaying(Photon.Realtime.RoomInfo info)
        {
            // The same pattern for playing counts, read from MaxPlayingCount and CurPlayingCount;
            // missing keys count as 0.
            int maxpc = 0;
            int pc = 0;
            if (info.CustomProperties.TryGetValue("MaxPlayingCount", out object maxpcob))
            {
                maxpc = (int)maxpcob;
            }
            if (info.CustomProperties.TryGetValue("CurPlayingCount", out object pcob))
            {
                pc = (int)pcob;
            }
            return (pc, maxpc);
        }
        /// <summary>
        /// Shows the name only up to its last '$' ("Alpha$12" shows "Alpha"), while m_strRoom keeps
        /// the full string.
        /// </summary>
        [System.Obsolete]
        public void SetRoomName(string roomName)
        {   
            m_strRoom = roomName;
            if (roomName.Contains("$"))
            {
                var i = roomName.LastIndexOf('$');
                roomName = roomName.Substring(0, i);
            }
            RoomName.text = roomName;
        }

        string m_strRoom;

        protected void Awake()
        {
            // Joining the parent ToggleGroup lets only one row be on at a time.
            Toggle.group = GetComponentInParent<ToggleGroup>();
            Toggle.onValueChanged.AddListener(
                delegate (bool isOn) { 
                        if (isOn)
                        {
                            m_roomListView.CurrentInfo = m_info;
                        }
                        else
                        {
                            // Clearing happens only if this row's info is still current, so
                            // switching a row off after another row took the selection keeps the
                            // new selection.
                            if (m_roomListView.CurrentInfo == m_info)
                            {
                                m_roomListView.CurrentInfo = null;
                            }
                        } 
                    }
                );
        }
    }
}
