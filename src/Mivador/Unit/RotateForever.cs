/*
 * Spins its object each frame by RotateSpeed degrees per second per axis, in world space when
 * UseWorldCoordinate is set and in local space otherwise.
 */
using UnityEngine;

namespace Mivador.Unit
{
    public class RotateForever : MonoBehaviour
    {
        public Vector3 RotateSpeed;
        public bool IsRandom;
        public bool UseWorldCoordinate;

        private void Start()
        {
            // With IsRandom, each axis is redrawn once from its symmetric range, e.g. x = 30 gives
            // a value in [-30, 30].
            if(IsRandom == true)
            {
                RotateSpeed.x = Random.Range(-Mathf.Abs(RotateSpeed.x), Mathf.Abs(RotateSpeed.x));
                RotateSpeed.y = Random.Range(-Mathf.Abs(RotateSpeed.y), Mathf.Abs(RotateSpeed.y));
                RotateSpeed.z = Random.Range(-Mathf.Abs(RotateSpeed.z), Mathf.Abs(RotateSpeed.z));
            }
        }

        void Update()
        {
            if(UseWorldCoordinate == true)
            {
                transform.rotation = Quaternion.Euler(RotateSpeed*Time.deltaTime) * transform.rotation;
            }
            else
            {
                transform.localRotation = Quaternion.Euler(RotateSpeed*Time.deltaTime) * transform.localRotation;
            }
        }
    }
}
