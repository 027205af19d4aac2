/*
 * Fades out a physics object after its non-kinematic Rigidbody first falls asleep. FixedUpdate
 * starts CoFade once, guarded by _flag. The coroutine waits a random delay, turns the collider
 * into a trigger, then shrinks the object each frame until it drops below y = -10 and destroys it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.HunkStone
{
    public class PhysicalObjectFade : MonoBehaviour
    {
        /// <summary>
        /// Delay range in seconds for the fade: x is the minimum, y the maximum.
        /// </summary>
        public Vector2 FadeDuration = new Vector2(3f, 10f);

        private Rigidbody _rig;
        private bool _flag = false;

        private void Awake()
        {
            _rig = GetComponent<Rigidbody>();
        }

        private void FixedUpdate()
        {
            if (!_flag && !_rig.isKinematic && _rig.IsSleeping())
            {
                _flag = true;
                StartCoroutine(CoFade());
            }
        }

        private IEnumerator CoFade()
        {
            float duration = Random.Range(FadeDuration.x, FadeDuration.y);
            yield return new WaitForSeconds(duration);

            // As a trigger the collider no longer blocks other colliders.
            GetComponent<Collider>().isTrigger = true;
            while (true)
            {
                // Each frame the scale moves a deltaTime share of the remaining way to zero; at 60
                // fps that is about 1.7%, so shrinking slows as the scale nears zero.
                this.transform.localScale = Vector3.Lerp(this.transform.localScale, Vector3.zero, Time.deltaTime);

                if (this.transform.position.y < -10f)
                {
                    Destroy(this.gameObject);
                    yield break;
                }

                yield return null;
            }
        }
    }
}
