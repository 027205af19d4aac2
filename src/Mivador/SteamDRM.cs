/*
 * Runs once before the first scene loads: it looks for a SteamManager among the loaded objects
 * and, when one is found, adds a SteamCloud component to its GameObject; without one nothing is
 * added.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using LORVIRA;
using Steamworks;
using Photon.Pun;
using Photon.Realtime;

namespace Mivador
{
    public class SteamDRM : MonoBehaviour
    {

        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
        public static void DRM()
        {
            bool mInitialized = SteamManager.Initialized;
            SteamManager steamMgr = GameObject.FindObjectOfType<SteamManager>();
            if (steamMgr)
            {
                steamMgr.gameObject.AddComponent<SteamCloud>();
            }
        }
    }
}
