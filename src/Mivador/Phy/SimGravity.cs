/*
 * Custom gravity. Awake turns off the Rigidbody's built-in gravity, or removes this component if
 * there is no Rigidbody. Update counts Wait down by frame time. Once Wait reaches zero,
 * FixedUpdate applies Physics.gravity times GravityScale every physics step.
 */
using UnityEngine;
using Mivador.Unit;

namespace Mivador.Phy
{
    /// <summary>
    /// 仿重力组件，使得游戏对象保持类似重力属性，但是可以控制重力大小
    /// 使用Rigidbody:addForce.
    /// </summary>
    public class SimGravity : MonoBehaviour
    {
        /// <summary>
        /// Multiplier on Physics.gravity: 0.5 gives half gravity, and the default 0 gives none.
        /// </summary>
        public float GravityScale;
        private Rigidbody _rig;

        [Header("等待Wait秒后，开始模拟重力")]
        public float Wait;

        private void Awake()
        {
            _rig = GetComponent<Rigidbody>();
            if (_rig == null)
            {
                Destroy(this);
                return;
            }

            _rig.useGravity = false;
        }

        private void Update()
        {
            Wait -= Time.deltaTime;
        }

        private void FixedUpdate()
        {
            if (Wait <= 0f)
            {
                // Acceleration mode ignores mass, so every body with the same scale falls at the
                // same rate.
                _rig.AddForce(Physics.gravity * GravityScale, ForceMode.Acceleration);
            }
        }
    }
}
