/*
 * Shakes the camera through two Cinemachine impulse sources, one for impulses and one for noise.
 * Callers pick a signal asset and a direction, given either as a world vector or as an axis of the
 * current camera. The source's raw signal is swapped only when it differs, and then the impulse is
 * generated. Gains set through SetImpulse or SetNoise stay on the source definition for later
 * shakes until set again. Start makes the impulse manager ignore time scale, and the Mouse4 key
 * plays the test signals.
 */
using Cinemachine;
using Mivador;
using UnityEngine;

namespace LORVIRA
{
    public class PossessCameraEffect : CurrentBaseT<PossessCameraEffect>
    {
        public enum ImpulseDirection
        {
            Forward,
            Backward,
            Right,
            Left,
            Up,
            Down
        }

        [Header("特效源")]
        [SerializeField] private CinemachineImpulseSource ImpulseSource;
        [SerializeField] private CinemachineImpulseSource NoiseSource;

        [Header("特效清单")]
        public SignalSourceAsset Impulse_ArrowShooting;
        public SignalSourceAsset Impulse_MeeleAttack;
        public SignalSourceAsset Noise_MeeleAttack;

        public bool TestImpulse;
        public SignalSourceAsset _testImpulse;
        public ImpulseDirection _testImpulseDirection;
        public SignalSourceAsset _testNoise;
        public ImpulseDirection _testNoiseDirection;


        public Vector3 DirectionBaseOnCamera(ImpulseDirection direction)
        {
            // Returns the zero vector when there is no current camera controller or camera. The
            // other cases give the camera's own axes, negated for Backward, Left and Down.
            Vector3 _dir = Vector3.zero;
            if (CameraController.current == null || CameraController.current.Cam == null)
                return _dir;

            switch (direction)
            {
                case ImpulseDirection.Forward:
                    _dir = CameraController.current.Cam.transform.forward;
                    break;
                case ImpulseDirection.Backward:
                    _dir = -CameraController.current.Cam.transform.forward;
                    break;
                case ImpulseDirection.Right:
                    _dir = CameraController.current.Cam.transform.right;
                    break;
                case ImpulseDirection.Left:
                    _dir = -CameraController.current.Cam.transform.right;
                    break;
                case ImpulseDirection.Up:
                    _dir = CameraController.current.Cam.transform.up;
                    break;
                case ImpulseDirection.Down:
                    _dir = -CameraController.current.Cam.transform.up;
                    break;
            }
            
            return _dir;
        }

        public void SetImpulse(float amplitude_gain = 1, float frequency_gain = 1)
        {
            // Writes to the source's impulse definition, so the gains apply to all later impulses;
            // calling with no arguments sets both back to 1.
            ImpulseSource.m_ImpulseDefinition.m_AmplitudeGain = amplitude_gain;
            ImpulseSource.m_ImpulseDefinition.m_FrequencyGain = frequency_gain;
        }
        public void Impulse(SignalSourceAsset target_signal, ImpulseDirection direction = ImpulseDirection.Forward)
        {
            Impulse(target_signal, DirectionBaseOnCamera(direction));
        }
        public void Impulse(SignalSourceAsset target_signal, Vector3 direction)
        {
            // Reassigns the raw signal only on change, so repeated shakes with one asset leave the
            // definition untouched.
            if (ImpulseSource.m_ImpulseDefinition.m_RawSignal != target_signal)
            {
                ImpulseSource.m_ImpulseDefinition.m_RawSignal = target_signal;
            }
            // The direction is passed to GenerateImpulse as the impulse velocity.
            ImpulseSource.GenerateImpulse(direction);
        }



        public void SetNoise(float amplitude_gain = 1, float frequency_gain = 1)
        {
            // Works like SetImpulse but on the noise source; the two sources keep separate gains.
            NoiseSource.m_ImpulseDefinition.m_AmplitudeGain = amplitude_gain;
            NoiseSource.m_ImpulseDefinition.m_FrequencyGain = frequency_gain;
        }
        public void Noise(SignalSourceAsset target_signal, ImpulseDirection direction = ImpulseDirection.Forward)
        {
            Noise(target_signal, DirectionBaseOnCamera(direction));
        }
        public void Noise(SignalSourceAsset target_signal, Vector3 direction)
        {
            if (NoiseSource.m_ImpulseDefinition.m_RawSignal != target_signal)
            {
                NoiseSource.m_ImpulseDefinition.m_RawSignal = target_signal;
            }

            NoiseSource.GenerateImpulse(direction);
        }

        public void Start()
        {
            // With time scale ignored, shakes keep playing when game time is slowed or paused.
            CinemachineImpulseManager.Instance.IgnoreTimeScale = true;
        }

        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.Mouse4))
            {
                // Either test signal is skipped when unassigned, and both fire on the same key
                // press when both are set.
                if(_testImpulse != null)
                {
                    Impulse(_testImpulse, _testImpulseDirection);
                }
                if (_testNoise != null)
                {
                    Noise(_testNoise, _testNoiseDirection);
                }
            }
        }
    }
}
