/*
 * Marks its own spot as unbuildable by registering its transform in BuildConstructingMgr on Awake
 * and removing it on destroy, but only while its scene is still loaded.
 */
using UnityEngine;

namespace Mivador.Unit
{
    public class CanNotBuildHere : MonoBehaviour
    {
        private void Awake()
        {
            Share<BuildConstructingMgr>.shared.Add(transform);
        }

        private void OnDestroy()
        {
            if (gameObject.scene.isLoaded)
            {
                Share<BuildConstructingMgr>.shared.Remove(transform);
            }
        }
    }
}
