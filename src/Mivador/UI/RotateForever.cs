/*
 * Spins its transform every frame by Speed, in degrees per second on each local Euler axis, using
 * unscaled or scaled frame time as UnScaledTime selects.
 */
using UnityEngine;

namespace Mivador.UI
{
    public class RotateForever : MonoBehaviour
    {
        public Vector3 Speed;
        public bool UnScaledTime;
        private void Start()
        {
        }

        // Update is called once per frame
        private void Update()
        {
            // With unscaled time, the spin keeps going while Time.timeScale is zero.
            if (UnScaledTime)
            {
                transform.localEulerAngles += Speed * Time.unscaledDeltaTime;
            }
            else
            {
                transform.localEulerAngles += Speed * Time.deltaTime;
            }

        }
    }
}
