/*
 * Adds a low-pass reason to AudioMgr while the object is enabled and removes it when the object is
 * disabled or destroyed, so the BGM stays filtered while any such object is active. With
 * AddInstanceID set, the instance ID is appended to the key, so copies sharing _LowPassKey count
 * separately.
 */
using UnityEngine;

namespace Mivador
{
    public class OnEnableSetLowPass : MonoBehaviour
    {
        public bool AddInstanceID = true;
        public string _LowPassKey;

        public string LowPassKey
        {
            get
            {
                var result = _LowPassKey;
                if (AddInstanceID)
                    result += this.GetInstanceID().ToString();

                return result;
            }
        }

        void OnEnable()
        {
            AudioMgr.AddLowPass(LowPassKey);
        }

        void OnDisable()
        {
            AudioMgr.RemoveLowPass(LowPassKey);
        }
        
        void OnDestroy()
        {
            OnDisable();
        }
    }
}
