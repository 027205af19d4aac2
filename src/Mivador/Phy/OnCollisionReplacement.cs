/*
 * Replaces a colliding object with a new prefab instance. OnCollisionEnter runs Check,
 * ShouldReplace, Replace, AfterCollision and DestroyGameObjects in that order, and subclasses
 * override these hooks. Replace puts the new instance at this object's world pose and scale and
 * can pass on its velocities. After that, the extra listed objects and this object are destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using Mivador.Unit;

namespace Mivador.Phy
{
    /// <summary>
    /// 击中等
    /// </summary>
    public class OnCollisionReplacement : MonoBehaviour
    {
        public GameObject PrefabReplace;
        public bool InheritSpeed = true;
        public bool InheritAngularSpeed = true;
        public List<GameObject> ListExtraDestroyGameObject = new List<GameObject>();

        protected virtual void Start()
        {
            // With no prefab to spawn, only the component is removed, and the object stays in the
            // scene.
            if (PrefabReplace == null)
            {
                Destroy(this);
                return;
            }
        }

        protected virtual void OnCollisionEnter(Collision collision)
        {
            if (!Check())
            {
                return;
            }

            if (ShouldReplace())
            {
                Replace();
            }

            AfterCollision(collision);

            // Destruction runs whenever Check passes, even if ShouldReplace returned false.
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
            ListExtraDestroyGameObject.Clear();
            Destroy(this.gameObject);
        }

        protected virtual void Replace()
        {
            // The copy is created without a parent.
            var prefabNew = Instantiate(this.PrefabReplace);
            prefabNew.transform.rotation = this.transform.rotation;
            prefabNew.transform.position = this.transform.position;

            // Because the new instance has no parent, its local scale equals world scale. Copying
            // lossyScale therefore matches this object's on-screen size even when it sits under a
            // scaled parent.
            prefabNew.transform.localScale = this.transform.lossyScale;

            var rigNew = prefabNew.GetComponent<Rigidbody>();
            var rig = this.GetComponent<Rigidbody>();
            // Velocities are copied only when both objects have a Rigidbody, and each one only if
            // its flag is set.
            if(rigNew != null && rig != null)
            {
                if( InheritSpeed )
                {
                    rigNew.velocity = rig.velocity;
                }
                if (InheritAngularSpeed)
                {
                    rigNew.angularVelocity = rig.angularVelocity;
                }
            }
        }

        protected virtual bool ShouldReplace()
        {
            return true;
        }

        protected virtual bool Check()
        {
            return true;
        }

        protected virtual void AfterCollision(Collision collision)
        {

        }
    }
}
