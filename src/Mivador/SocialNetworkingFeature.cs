/*
 * A lazily created, persistent singleton that picks a social-networking backend once. Init builds
 * a GameObject and adds this component. It then attaches the Steam implementation if SteamManager
 * reports initialized, otherwise the WeGame one if a RailManager exists. Exceptions during backend
 * selection are swallowed, so SocialNetworking stays null when neither backend applies.
 */
namespace Mivador
{
    using Steamworks;
    using UnityEngine;
    using UnityEngine.SceneManagement;
    public class SocialNetworkingFeature : MonoBehaviour
    {
        private static SocialNetworkingFeature m_instance;
        private static ISocialNetworking m_socialNetworking;

        public static void Init()
        {
            if (null == m_instance)
            {
                var go = new GameObject();
                m_instance = go.AddComponent<SocialNetworkingFeature>();

                try
                {
                    if (m_socialNetworking == null && SteamManager.Initialized)
                    {
                        m_socialNetworking = go.AddComponent<SocialNetworkingFeature_Steam>();
                    }

                    if (m_socialNetworking == null)
                    {
                        // WeGame support
                        if (null != GameObject.FindObjectOfType<RailManager>())
                        {
                            m_socialNetworking = go.AddComponent<SocialNetworkingFeature_WeGame>();
                        }
                    }
                }
                catch { }

                // The object, and the backend component attached to it, survive scene loads.
                GameObject.DontDestroyOnLoad(go);
            }
        }

        public static SocialNetworkingFeature Instance
        {
            get
            {
                if (null == m_instance)
                {
                    Init();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// Private; the only instances come from AddComponent in Init.
        /// </summary>
        private SocialNetworkingFeature()
        {
        }

        public ISocialNetworking SocialNetworking
        {
            get { return m_socialNetworking; }
        }
    }
}
