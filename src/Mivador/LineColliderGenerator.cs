/*
 * Builds a chain of trigger capsule colliders along a polyline, with one capsule for each segment
 * between consecutive points. It reads the points from an AnimatedDashLine's way points when one
 * is present, otherwise from a LineRenderer. The capsules live on child objects kept in
 * ListColliders as a pool: missing ones are created, and surplus ones are deactivated and kept for
 * later rebuilds. An optional list of node thresholds stamps each capsule with a "NodeIndex" entry
 * in its LineColliderInfo. Awake fills unset references from this object or its parents, and an
 * inspector toggle can request a rebuild.
 */
using System.Collections.Generic;
using UnityEngine;
using Mivador.UI; 

namespace Mivador
{
    public class LineColliderGenerator : MonoBehaviour
    {
        /// <summary>
        /// Inspector toggle that Update consumes: it triggers one rebuild and is then cleared.
        /// </summary>
        [SerializeField]
        bool TestUpdateCollider;
        [Space(10)]
        public LineRenderer LR;
        public AnimatedDashLine ASD;
        /// <summary>
        /// Applied to every pooled capsule on each rebuild, active or not.
        /// </summary>
        public float Radius = 0.2f;

        /// <summary>
        /// Pooled colliders where entry i covers the segment from point i to point i+1. The pool
        /// grows to the largest segment count seen and never shrinks.
        /// </summary>
        [HideInInspector]
        public List<LineColliderInfo> ListColliders;

        /// <summary>
        /// GetComponentInParent checks this object first and then its ancestors. References
        /// assigned in the inspector are kept.
        /// </summary>
        private void Awake()
        {
            if (LR == null)
            {
                LR = GetComponentInParent<LineRenderer>();
            }
            if (ASD == null)
            {
                ASD = GetComponentInParent<AnimatedDashLine>();
            }
        }

        /// <summary>
        /// The dash line takes precedence over the LineRenderer. With neither set, nothing is
        /// rebuilt.
        /// </summary>
        public void UpdateCollider(List<int> listNodeIdx = null)
        {
            if (ASD != null)
            {
                var positions = ASD.WayPoints;
                InternalUpdateCollider(positions.ToArray(), positions.Count, listNodeIdx);
            }
            else if (LR != null)
            {
                Vector3[] positions = new Vector3[LR.positionCount];
                // GetPositions returns how many points it copied, and that count is what the
                // rebuild uses.
                int nNodes = LR.GetPositions(positions);
                InternalUpdateCollider(positions, nNodes, listNodeIdx);
            }
        }

        void InternalUpdateCollider(Vector3[] positions, int nodeCount, List<int> listNodeIdx = null)
        {
            // Converts the point count into a segment count. For example, 5 points give 4
            // segments, while 0 or 1 points give 0 or less, so no capsules are created and every
            // pooled one is deactivated.
            nodeCount = nodeCount - 1;

            int defaultNodeIdx = 0;
            while (ListColliders.Count < nodeCount)
            {
                // Passing the component types to the GameObject constructor adds both components
                // at once.
                var go = new GameObject("collider", typeof(CapsuleCollider), typeof(LineColliderInfo));
                go.transform.SetParent(transform);
                // The new capsule takes this object's layer, so layer-based physics and raycast
                // masks treat it like the line itself.
                go.layer = gameObject.layer; 
                var collider = go.GetComponent<CapsuleCollider>();
                var info = go.GetComponent<LineColliderInfo>();
                // Storing the reference here lets the loop below reach the capsule without
                // GetComponent.
                info.Collider = collider;
                ListColliders.Add(info);

            }
            for (int i = 0; i < ListColliders.Count; ++i)
            {
                var colliderInfo = ListColliders[i];
                var collider = colliderInfo.Collider;
                
                // An entry whose capsule has been destroyed skips placement but still receives its
                // NodeIndex below.
                if (collider != null)
                {
                    collider.radius = Radius;

                    // Entries beyond the current segment count are deactivated, for example when
                    // the line has fewer points than on an earlier rebuild.
                    bool valid = i < nodeCount;
                    collider.gameObject.SetActive(valid);
                    if (valid)
                    {
                        var start = positions[i];
                        var end = positions[i + 1];
                        // The capsule is centred on the segment, its local Z axis is aimed at the
                        // end point, and direction 2 lays the capsule along Z. For example, start
                        // (0,0,0) and end (0,0,4) give position (0,0,2) and height 4.
                        collider.transform.position = (end + start) / 2f;
                        collider.transform.LookAt(end);
                        collider.height = Vector3.Distance(end, start);
                        collider.direction = 2;
                        collider.isTrigger = true;
                    }
                }

                // node index of collider contained
                if (listNodeIdx != null)
                {
                    // The index advances by at most one per capsule, once i+1 reaches the next
                    // threshold, so the thresholds are read in ascending order. With {2, 4} and
                    // five capsules, NodeIndex becomes 0, 1, 1, 2, 2.
                    if (defaultNodeIdx < listNodeIdx.Count && (i + 1) >= listNodeIdx[defaultNodeIdx])
                    {
                        defaultNodeIdx++;
                    }
                    colliderInfo.DictProperties["NodeIndex"] = defaultNodeIdx;
                }
            }
        }

        void Update()
        {
            if (TestUpdateCollider)
            {
                TestUpdateCollider = false;
                UpdateCollider();
            }
        }
    }

}
