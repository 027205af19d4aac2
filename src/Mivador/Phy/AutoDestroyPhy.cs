/*
 * Removes debris-like physics objects after a delay. It first waits through WaitForTimeOut while
 * the Rigidbody exists and is awake, then waits a random 3 to 5 seconds by default. After that it
 * disables every collider in the hierarchy and waits 10 seconds, so the object can pass through
 * what it rested on, before it is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Mivador.Unit;

namespace Mivador.Phy
{
    /// <summary>
    /// 给物理对象添加的碎屑等类，降低资源浪费
    /// </summary>
    public class AutoDestroyPhy : MonoBehaviour
    {
        /// <summary>
        /// Random delay range in seconds: x is the minimum, y the maximum.
        /// </summary>
        public Vector2 AutoDestroyAfterSeconds = new Vector2(3, 5);

        IEnumerator Start()
        {
            var rig = GetComponent<Rigidbody>();
            if (rig != null)
            {
                yield return new WaitForTimeOut(10f, 1f, () => ( rig != null && !rig.IsSleeping()), null);
            }
            yield return new WaitForSeconds(Random.Range(AutoDestroyAfterSeconds.x, AutoDestroyAfterSeconds.y));
            var colliders = GetComponentsInChildren<Collider>();
            // With no colliders there is nothing to fall through, so the object is destroyed
            // without the extra 10 second wait.
            if (colliders != null && colliders.Length > 0)
            {
                foreach (var col in colliders)
                {
                    col.enabled = false;
                }
                yield return new WaitForSeconds(10);
            }
            Destroy(this.gameObject);
        }
    }
}
