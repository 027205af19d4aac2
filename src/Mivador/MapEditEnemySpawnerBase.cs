using UnityEngine;

namespace Mivador
{
    /// <summary>
    /// Spawner base for enemies in the editor. It has no behaviour of its own.
    /// </summary>
    public class MapEditEnemySpawnerBase : MonoBehaviour
    {
        // Start is called before the first frame update
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }
    }
}
