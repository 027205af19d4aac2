/*
 * Arms a grenade object when it touches a TroopUnit of the configured group. It then fades the
 * grenade's colour from black to red over ExplosionDelay seconds and replaces the grenade with an
 * explosion prefab. Contact from either a trigger or a collision goes through Check. On a match
 * the body is frozen and its collider is turned off, which keeps it in place and stops further
 * contacts from starting a second countdown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Mivador;
using Mivador.Unit;

namespace LORVIRA.Temporary
{
    public class Temp_FakeGrenade : MonoBehaviour
    {
        public GameObject PrefabExplosion;
        public float ExplosionDelay;
        public int DetectGroupID;

        [SerializeField]
        Rigidbody rb_grenade;
        [SerializeField]
        Collider collide_grenade;
        [SerializeField]
        Renderer r_grenade;

        private void OnTriggerEnter(Collider other)
        {
            Check(other.gameObject, true);
        }
        private void OnCollisionEnter(Collision collision)
        {
            Check(collision.gameObject, false);
        }

        private void Check(GameObject go, bool isTrigger)
        {
            bool is_done = false;
            // GetComponentInParent lets a hit on any child collider of a unit count.
            var troop_unit = go.GetComponentInParent<Mivador.Unit.TroopUnit>();
            if (troop_unit != null && troop_unit.GroupID == DetectGroupID)
            {
                is_done = true;
            }
            else
            {
                is_done = false;
            }

            if (is_done)
            {
                rb_grenade.isKinematic = true;
                collide_grenade.enabled = false;
                StartCoroutine(CoExplosionWithDelay(ExplosionDelay));
            }
        }

        private IEnumerator CoExplosionWithDelay(float delay_time)
        {
            var delay_counter = 0f;
            var explosion_pos = transform.position + (Vector3.up * GameUtility.GridSize.y * 0.25f);

            // A MaterialPropertyBlock changes the colour for this renderer only, without creating
            // a material instance.
            var _mpb = new MaterialPropertyBlock();
            r_grenade.GetPropertyBlock(_mpb);
            while (delay_counter < delay_time)
            {
                // The Lerp fraction rises from 0 toward 1. For example, with a 2 s delay the
                // colour is halfway between black and red after 1 s.
                _mpb.SetColor("_BaseColor", Color.Lerp(Color.black, Color.red, Mathf.Clamp01(delay_counter / delay_time)));

                r_grenade.SetPropertyBlock(_mpb);

                delay_counter += Time.deltaTime;
                yield return null;
            }

            // The explosion is spawned at the grenade's current position, then the grenade object
            // is destroyed, which also ends this coroutine.
            var explosion = Instantiate(PrefabExplosion);
            explosion.transform.position = transform.position;
            Destroy(this.gameObject);
        }
    }
}
