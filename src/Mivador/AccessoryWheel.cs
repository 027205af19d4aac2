/*
 * Rolls a wheel to match its own movement: each frame the offset from the last recorded position
 * is projected onto the indicator's forward axis and turned into a rotation about the indicator's
 * right axis. If no indicator is assigned, the parent TroopUnit's transform is used.
 */
using UnityEngine;
using Mivador.Unit;

namespace Mivador
{
    public class AccessoryWheel : MonoBehaviour
    {
        public float Radius;
        /// <summary>
        /// Z轴指向前方， x 指向轴的方向
        /// </summary>
        [Header("Z轴指向前方， x 指向轴的方向")]
        public Transform AxisForwardIndicator;
        Vector3 m_lastPos = Vector3.zero;

        private void Start()
        {
            m_lastPos = transform.position;
            if (null == AxisForwardIndicator)
            {
                TroopUnit tu = GetComponentInParent<TroopUnit>();
                if (null != tu)
                    AxisForwardIndicator = tu.transform;
            }
        }

        private void Update()
        {
            if (null == transform.parent || null == AxisForwardIndicator)
                return;
            var horizonOffsetPosition = GameUtility.HorizonOffset(transform.position, m_lastPos);
            var horizonOffsetDis = horizonOffsetPosition.magnitude;

            // m_lastPos is left unchanged here, so tiny steps add up until they are large enough
            // to register.
            if (Mathf.Approximately(horizonOffsetDis, 0))
                return;

            m_lastPos = transform.position;
            // Arc length over circumference: with Radius 0.5 and 1 unit moved straight ahead,
            // 360*1*1/(2π*0.5) ≈ 114.6 degrees; moving backward gives a negative angle.
            float deltaAngle = 360 * Vector3.Dot(horizonOffsetPosition.normalized, AxisForwardIndicator.forward) * horizonOffsetDis / (2 * Mathf.PI * Radius);
            transform.RotateAround(transform.position, AxisForwardIndicator.right, deltaAngle);
        }
    }
}
