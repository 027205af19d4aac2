/*
 * Turns a carried weapon into a free physics object. Its colliders, including inactive ones, are
 * made solid and enabled, and told to ignore the owner's solid colliders so the drop does not
 * collide with its carrier. The rigidbody, if any, stops being kinematic. Finally the weapon is
 * unparented and its GameObject returned.
 */
using Mivador.Unit;
using UnityEngine;


namespace Mivador.Weapon
{
    public class WeaponDropPickup : MonoBehaviour, IWeaponDropPickup
    {
        public GameObject DropWeapon (ItemInfo owner)
        {
            // Passing true includes colliders on inactive children, so every weapon part becomes
            // solid again.
            var colliders = this.GetComponentsInChildren<Collider>(true);
            var ownerColliders = owner.GetComponentsInChildren<Collider>();
            if(colliders!=null && colliders.Length>0)
            {
                foreach (var collider in colliders)
                {
                    collider.isTrigger = false;
                    collider.enabled = true;

                    if (ownerColliders != null)
                    {
                        foreach (var ownerCollider in ownerColliders)
                        {
                            //忽略trigger的collider
                            if (ownerCollider != collider && ownerCollider.isTrigger == false)
                            {
                               Physics.IgnoreCollision(collider, ownerCollider);
                            }
                        }
                    }
                }
            }
            var rigidBody = this.GetComponent<Rigidbody>();
            if (rigidBody != null)
                rigidBody.isKinematic = false;

            // Unparenting happens last so the weapon no longer follows the owner's transform.
            this.transform.parent = null;

            return this.gameObject;
        }
    }
}
