/*
 * When a collider with an ItemInfo having "WallBreaker" on its own GameObject hits the wall, the
 * wall is destroyed. Its Debris child is unparented first, so it survives, and is then shown with
 * each Rigidbody launched at a random velocity.
 */
using Mivador.Unit;
using UnityEngine;

namespace Mivador.Env
{
    /// <summary>
    /// 石墙
    /// </summary>
    public class StoneWall : MonoBehaviour
    {
        public GameObject Debris;

        void OnCollisionEnter(Collision collision)
        {
            ItemInfo itemInfo = collision.gameObject.GetComponent<ItemInfo>();
            if (null == itemInfo || !itemInfo.ContainProperty("WallBreaker"))
                    return;

            // Debris must leave the hierarchy before Destroy, or it would be destroyed with the
            // wall.
            Debris.transform.SetParent(null);
            Destroy(gameObject);
            Debris.SetActive(true);
            Rigidbody[] rbs = Debris.GetComponentsInChildren<Rigidbody>();
            foreach (var rb in rbs)
            {
                // Each component is multiplied by 6, so x and z fall in [-12, 12] and y in [6,
                // 18].
                rb.velocity = new Vector3(Random.Range(-2f, 2f), Random.Range(1f, 3f), Random.Range(-2f, 2f)) * 6;
            }
        }
    }
}
