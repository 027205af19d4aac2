/*
 * A single notifier panel, kept across scene loads, that shows joining and invite text. The static
 * Show and UpdateText do nothing without an active social network. Otherwise they create the
 * instance from a Resources prefab on first use, and its Awake stores itself in m_instance. Once
 * shown, the canvas hides after 12 unscaled seconds, on joining a room, or on a failed join. Show
 * and every Internal_Show reset the timer.
 */
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;
using Photon.Realtime;

namespace Mivador
{
    public class UI_SocialNetworking_Notifier : MonoBehaviourPunCallbacks
    {
        public GameObject Canvas;
        public Text TextCtrl;

        bool m_bShown = false;
        public static bool AutoHideWhenDisconnected = false;

        void Awake()
        {
            // Starts hidden; setting m_instance here lets Show and UpdateText use it straight
            // after Init instantiates the prefab.
            Canvas.SetActive(false);
            m_instance = this;

            try
            {
                // Default text from the localized "ClientState.Joining" key; if that fails, the
                // prefab's own text stays.
                TextCtrl.text = Singleton<SWSNetworkManager>.shared.Localized("ClientState.Joining");
            }
            catch { }
        }

        void Update()
        {
            // Unscaled time keeps the countdown running when Time.timeScale is 0. The timer also
            // runs while the panel is hidden, so every 12 s it calls Internal_Show(false) again,
            // which just re-hides and restarts the count.
            m_timer += Time.unscaledDeltaTime;
            if (m_timer > 12)
            {
                Internal_Show(false);
            }
        }

        public override void OnDisconnected(DisconnectCause cause)
        {
            if (!m_bShown)
            {
                return;
            }
        }
        public override void OnJoinedRoom()
        {
            if (!m_bShown)
            {
                return;
            }
            Internal_Show(false);
        }
        public override void OnJoinRoomFailed(short returnCode, string message)
        {
            if (!m_bShown)
            {
                return;
            }

            Internal_Show(false);
        }

        public static void Show(bool show)
        {
            if (SocialNetworkingFeature.Instance.SocialNetworking == null)
            {
                return;
            }
            Init();
            AutoHideWhenDisconnected = false;
            m_instance.Internal_Show(show);
        }

        public static void UpdateText(string text, bool autoShow)
        {
            if (SocialNetworkingFeature.Instance.SocialNetworking == null)
            {
                return;
            }
            Init();
            m_instance.Internal_UpdateText(text, autoShow);
        }

        static void Init()
        {
            if (null == m_instance)
            {
                GameObject prefab = Resources.Load<GameObject>("UI/InviteFriend/InviteFriendNotifier");
                // DontDestroyOnLoad keeps the one instance across scene changes, so Init does not
                // create it again.
                DontDestroyOnLoad(GameObject.Instantiate(prefab));
            }
        }

        static UI_SocialNetworking_Notifier m_instance = null;

        float m_timer = 0f;

        public bool IsShown
        {
            get { return m_bShown; }
        }

        void Internal_UpdateText(string text, bool autoShow)
        {
            TextCtrl.text = text;
            if (autoShow)
            {
                Internal_Show(true);
            }
        }

        void Internal_Show(bool show)
        {
            m_bShown = show;
            // Each show or hide restarts the 12-second countdown; UpdateText without autoShow
            // leaves it running.
            m_timer = 0;
            Canvas.SetActive(show);
        }
    }
}
