/*
 * Sits beside one line-segment capsule and holds that capsule plus a string-keyed property bag
 * created in Awake.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class LineColliderInfo : MonoBehaviour
    {
        public CapsuleCollider Collider;
        public Dictionary<string, object> DictProperties;

        private void Awake()
        {
            DictProperties = new Dictionary<string, object>();
        }
    }
}
