// Stand-in for Cinemachine: virtual cameras, impulse sources and the input-axis hook the game names. Nothing moves a camera or shakes; values are kept.
using UnityEngine;

namespace Cinemachine
{
    public struct LensSettings
    {
        public float FieldOfView;
    }

    public class CinemachineVirtualCamera : MonoBehaviour
    {
        public LensSettings m_Lens = new LensSettings { FieldOfView = 40f };
    }

    public struct AxisState
    {
        public interface IInputAxisProvider
        {
            float GetAxisValue(int axis);
        }
    }

    public class SignalSourceAsset : ScriptableObject
    {
    }

    [System.Serializable]
    public class CinemachineImpulseDefinition
    {
        public SignalSourceAsset m_RawSignal;
        public float m_AmplitudeGain = 1f;
        public float m_FrequencyGain = 1f;
    }

    public class CinemachineImpulseSource : MonoBehaviour
    {
        public CinemachineImpulseDefinition m_ImpulseDefinition = new CinemachineImpulseDefinition();

        /// <summary>
        /// Empty in this stub: no impulse is raised, unlike Cinemachine, where it emits one that
        /// impulse listeners turn into camera shake.
        /// </summary>
        public void GenerateImpulse(Vector3 velocity)
        {
        }
    }

    public class CinemachineImpulseManager
    {
        static CinemachineImpulseManager instance;

        public bool IgnoreTimeScale;

        public static CinemachineImpulseManager Instance
        {
            get { return instance ??= new CinemachineImpulseManager(); }
        }
    }
}
