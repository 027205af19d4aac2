/*
 * Turns a projectile into dropped items when it hits something. On each collision,
 * OnCollisionEnter runs the overridable steps in a fixed order: Check, ShouldDrop, Drop,
 * AfterCollision, then DestroyGameObjects. Subclasses change the behaviour by overriding these
 * hooks, which default to always passing and doing nothing extra. Drop spawns the items through a
 * TroopUnitDropItemsAfterDeath. When that component has no PrefabFake, Drop passes this body's
 * velocities on to it.
 */
using System.Collections.Generic;
using UnityEngine;
using Mivador.Unit;

namespace Mivador.Phy
{
    public class OnCollisionDrop : MonoBehaviour
    {
        public TroopUnitDropItemsAfterDeath DropObject;
        public bool InheritSpeed = true;
        public bool InheritAngularSpeed = true;
        public List<GameObject> ListExtraDestroyGameObject = new List<GameObject>();

        /// <summary>
        /// Set by the first Drop so that repeated collisions before destruction do not drop the
        /// items again.
        /// </summary>
        protected bool m_drop = false;

        protected virtual void Start()
        {
            // Without an assigned or child drop component, this component removes itself, and no
            // collision handling happens.
            if (DropObject == null)
            {
                DropObject = GetComponentInChildren<TroopUnitDropItemsAfterDeath>();
                if (DropObject == null)
                {
                    Destroy(this);
                    return;
                }
            }
        }

        protected virtual void OnCollisionEnter(Collision collision)
        {
            if( !Check())
            {
                return;
            }

            if( ShouldDrop())
            {
                Drop();
            }

            AfterCollision(collision);

            // Destruction runs whenever Check passes, even if ShouldDrop declined the drop.
            DestroyGameObjects();
        }

        protected virtual void DestroyGameObjects()
        {
            foreach (var b in ListExtraDestroyGameObject)
            {
                if (b != null)
                {
                    Destroy(b);
                }
            }
            // Clearing the list stops a repeated call from destroying the same objects again.
            ListExtraDestroyGameObject.Clear();
            Destroy(this.gameObject);
        }

        protected virtual void Drop()
        {
            if( m_drop )
            {
                return;
            }
            m_drop = true;
            // Items are dropped with a zero vector argument; the only velocity passed on is what
            // this method copies below.
            DropObject.DropItem(Vector3.zero);
            // Velocities are copied only when there is no PrefabFake, and only when both objects
            // have a Rigidbody.
            if (DropObject.PrefabFake == null)
            {
                var drop = DropObject.GetComponent<Rigidbody>();
                var bomb = this.GetComponent<Rigidbody>();
                if (drop != null && bomb != null)
                {
                    if (InheritSpeed)
                    {
                        drop.velocity = bomb.velocity;
                    }
                    if (InheritAngularSpeed)
                    {
                        drop.angularVelocity = bomb.angularVelocity;
                    }
                }
            }
        }

        protected virtual bool ShouldDrop()
        {
            return true;
        }

        protected virtual bool Check()
        {
            return true;
        }

        protected virtual void AfterCollision( Collision collision )
        {

        }
    }
}
