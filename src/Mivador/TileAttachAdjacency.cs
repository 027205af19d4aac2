/*
 * Attaches a piece to a neighbouring TileConnectionSwitch found by a physics box check. After the
 * component is enabled, the next LateUpdate searches a box with half-extents 0.5 around
 * DetectionPosition on this object's own layer, triggers included, and registers with the first
 * switch found among a hit collider's parents. Disabling unregisters from that switch so it can
 * refresh its connections. A switch can also make the attach happen early through TryAddAttach.
 */
using UnityEngine;

namespace Mivador
{
    public class TileAttachAdjacency : MonoBehaviour
    {
        public Transform DetectionPosition;
        public string AttachKey;
        TileConnectionSwitch Attached;
        public EnumAttachDirection AttachDirection = EnumAttachDirection.Horizontal;
        public bool EnableFlag;
        public enum EnumAttachDirection { 
            Horizontal,
            Top,
            Bottom,
        }
        private void Awake()
        {
            if (DetectionPosition == null) {
                DetectionPosition = transform;
            }
        }
        private void OnEnable()
        {
            // The attach is deferred to LateUpdate rather than done here, and a switch that
            // attaches this piece first clears this flag so it does not happen twice.
            EnableFlag = true;
        }
        void OnDisable()
        {
            EnableFlag = false;
            if (Attached != null)
            {
                Attached.OnRemoveAttach(this);
                Attached = null;
            }
        }
        void LateUpdate()
        {
            if (EnableFlag)
            {
                EnableFlag = false;
                TryAddAttach();
            }
        }
        public void TryAddAttach()
        {
            var o = DetectAdjacency();
            if (o != null && o.OnSetAttach(this))
            {
                Attached = o;
            }
        }
        public void TryTransferAttach()
        {
            if (Attached == null)
            {
                return;
            }
            transform.SetParent(Attached.transform);
        }
        public TileConnectionSwitch DetectAdjacency()
        {
            var colliders = Physics.OverlapBox(DetectionPosition.position, Vector3.one * 0.5f, Quaternion.identity, LayerMask.GetMask(LayerMask.LayerToName(gameObject.layer)), QueryTriggerInteraction.Collide);
            foreach (var collider in colliders)
            {
                TileConnectionSwitch obj = collider.GetComponentInParent<TileConnectionSwitch>();
                if (obj != null)
                {
                    return obj;
                }
            }
            return null;
        }
        public void OnDrawGizmosSelected()
        {
            Gizmos.color = Color.green;
            if (DetectionPosition != null)
            {
                Gizmos.DrawCube(DetectionPosition.position, Vector3.one * 0.5f);
            }
        }
    }
}
