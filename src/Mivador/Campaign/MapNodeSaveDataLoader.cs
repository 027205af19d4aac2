using UnityEngine;
using UnityEngine.SceneManagement;

namespace Mivador.Campaign
{
    /// <summary>
    /// Carries a campaign save slot to the node map. Made by the load panel on an object of its
    /// own, it is kept across a scene switch and handed to the NodeMapInitializer of the first
    /// scene that has one, which loads the slot; then it removes itself.
    /// </summary>
    public class MapNodeSaveDataLoader : MonoBehaviour
    {
        public int SaveSlotID;

        private void Awake()
        {
            DontDestroyOnLoad(gameObject);
            SceneManager.sceneLoaded += OnSceneLoaded;
        }

        private void OnDestroy()
        {
            SceneManager.sceneLoaded -= OnSceneLoaded;
        }

        /// <summary>
        /// Start runs after SaveSlotID is set, and after the nodes of this scene have registered.
        /// </summary>
        private void Start()
        {
            TryLoad();
        }

        private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            TryLoad();
        }

        private void TryLoad()
        {
            var initializer = FindObjectOfType<NodeMapInitializer>();
            if (initializer == null)
            {
                return;
            }
            SceneManager.sceneLoaded -= OnSceneLoaded;
            initializer.LoadSaveSlot(SaveSlotID);
            Destroy(gameObject);
        }
    }
}
