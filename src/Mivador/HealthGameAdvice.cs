/*
 * Initialises social networking and waits displayDuration real-time seconds. It then loads the
 * lobby scene, with the notifier shown, when both the invite room and the invite server are valid,
 * and the main menu scene otherwise.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Mivador
{
    public class HealthGameAdvice : MonoBehaviour
    {
        public float displayDuration = 5f;
        public string MainMenuSceneName;
        public string LobbySceneName;

        IEnumerator Start()
        {
            SocialNetworkingFeature.Init();

            yield return new WaitForSecondsRealtime(displayDuration);
            
            if (Singleton<SWSNetworkManager>.shared.IsInviteRoomIDValid
                && Singleton<SWSNetworkManager>.shared.IsInviteServerValid)
            { 
                UI_SocialNetworking_Notifier.Show(true);
                SceneManager.LoadScene(LobbySceneName);
            }
            else
            {
                SceneManager.LoadScene(MainMenuSceneName);
            }

        }
    }
}
