/*
 * A lazily created singleton that drives the signal-placing cursor. While either Control key is
 * held, OnUpdate raycasts from the mouse against the Assist, Ground and TransparentX layers and
 * shows the indicator at the normalized hit point. A left click asks the network manager to
 * instantiate PrefabSignal just above that point. The local group ID is passed as the first
 * instantiation-data item, the slot NetworkMiniMapSignal reads its group from. Releasing Control,
 * or a ray that hits none of those layers, hides the indicator.
 */
namespace Mivador
{
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.Rendering.PostProcessing;

    public class NetworkMiniMapSignalCurrent : MonoBehaviour
    {
        public GameObject PrefabSignal;
        public GameObject GoIndicator;

        private static NetworkMiniMapSignalCurrent m_current = null;
        public static NetworkMiniMapSignalCurrent current
        {
            get
            {
                // Loads the prefab from Resources on first access. Any exception is swallowed, so
                // current stays null and the load is tried again on the next access.
                if (null == m_current)
                {
                    try
                    {
                        m_current = GameObject.Instantiate(Resources.Load("Game/Effect/UI/Sign/Signal") as GameObject, null).GetComponent<NetworkMiniMapSignalCurrent>();
                    }
                    catch { }
                }
                return m_current;
            }
        }

        /// <summary>
        /// The class has no Update of its own; nothing happens unless a caller invokes this method.
        /// </summary>
        public void OnUpdate()
        {
            if (!(Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl)))
            {
                Show(false);
                return;
            }

            var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            Vector3Int mapCenterPos = Vector3Int.zero;
            int layer = LayerMask.GetMask("Assist", "Ground", "TransparentX");
            if (Physics.Raycast(ray, out RaycastHit hit, Mathf.Infinity, layer))
            {
                Show(true);
                transform.position = GameUtility.NormalizePositionV3(hit.point);
                if (Input.GetMouseButtonDown(0))
                {
                    // The 0.2 unit upward offset lifts the marker off the surface it was placed
                    // on.
                    Singleton<SWSNetworkManager>.shared.InstantiateGameObject(PrefabSignal, transform.position + Vector3.up * 0.2f, Quaternion.identity, 0, new object[] { Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID });
                }
            }
            else
            {
                Show(false);
            }
        }

        private void Show(bool show)
        {
            GoIndicator.SetActive(show);
        }
    }
}
