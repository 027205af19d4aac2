/*
 * Plays a troop's movement sound, either through a Unity AudioSource or a CRI atom source as
 * UseCri selects. Everything is skipped while AudioMgr mutes unit audio. Both paths sum the troop
 * units' speeds, capped at MaxVolumeSpeed, plus the possessed unit's speed, into a speed-weighted
 * centre and a 0 to 1 level. The AudioSource path sets volume and pitch from that level and
 * Time.timeScale. The CRI path starts or stops the cue at a level of 0.5 and feeds listener
 * distance to AISAC controls. The emitter then moves to the captain, the possessed unit or the
 * centre. Awake resolves components and cue settings, then Start applies selector labels.
 */
using UnityEngine;

namespace Mivador.Unit
{
    public class SETroopMovingController : MonoBehaviour
    {
        public Troop _Troop;
        public TroopUnitSoundProfile _Profile;
        public AudioSource AS;
        public CriAtomSource CriAS;

        /// <summary>
        /// The summed speed at which the level reaches 1. The level rises only while Threshold
        /// exceeds three times MaxVolumeSpeed.
        /// </summary>
        public float Threshold = 5f;

        public float MaxVolumeSpeed = 1f;

        /// <summary>
        /// When true, the emitter sits on the possessed unit or captain instead of the troop's
        /// speed-weighted centre.
        /// </summary>
        public bool TrackingCaptainUnit = false;

        public bool UseCri = true;

        CriAtomExPlayback playback;
        private void Update()
        {
            // The mute test runs every frame. While muted nothing updates, and a playing CRI cue
            // is left as it is.
            if (AudioMgr.current != null)
            {
                if (AudioMgr.current.CriMuteUnitAudio) return;
            }

            if (UseCri) CriUpdate();
            else ComUpdate();
        }

        private void ComUpdate()
        {
            if (AS == null) return;
            if (_Troop == null) return;
            var unitList = _Troop.Units;
            if (unitList == null) return;
            if (unitList.Count == 0) return;

            Vector3 massCenter = Vector3.zero;

            float flock = 0f;

            foreach (var u in unitList)
            {
                var v = u.Agent.velocity;
                var speed = Mathf.Min(v.magnitude, MaxVolumeSpeed);
                flock += speed;
                massCenter += u.AgentPosition * (speed / MaxVolumeSpeed);
            }

            // The possessed unit counts toward the summed speed and the centre, but not toward the
            // spread computed below.
            if (_Troop.HasPossessUnit)
            {
                var captainUnit = LORVIRA.PossessController.current?.PossessUnit;
                if (captainUnit != null)
                {
                    var v = captainUnit.Agent.velocity;
                    var speed = Mathf.Min(v.magnitude, MaxVolumeSpeed);
                    flock += speed;
                    massCenter += captainUnit.AgentPosition * (speed / MaxVolumeSpeed);
                }
            }

            if (flock > 0)
            {
                massCenter /= flock / MaxVolumeSpeed;
            }

            float speedScalar = 0f;

            foreach (var u in unitList)
            {
                var v = u.Agent.velocity;
                var speed = Mathf.Min(v.magnitude, MaxVolumeSpeed);
                var dis = u.AgentPosition - massCenter;
                speedScalar += dis.magnitude * (speed / MaxVolumeSpeed);
            }

            if (unitList.Count > 0)
            {
                if (flock > 0)
                {
                    speedScalar /= flock / MaxVolumeSpeed;
                }
            }

            // For example, with MaxVolumeSpeed 1 and Threshold 5, four units at full speed give (4
            // - 3) / 2 = 0.5. Six units give 1.5, which is clamped to 1.
            flock -= MaxVolumeSpeed * 3;
            var v01 = Mathf.Clamp01(flock / (Threshold - MaxVolumeSpeed * 3));
            // Scaling by timeScale silences the sound at timeScale 0 and lowers its pitch in slow
            // motion.
            AS.volume = v01 * Time.timeScale;
            AS.pitch = Time.timeScale;

            if (TrackingCaptainUnit)
            {
                if (_Troop.HasPossessUnit)
                {
                    if (LORVIRA.PossessController.current != null)
                    {
                        if (LORVIRA.PossessController.current.PossessUnit != null)
                        { 
                            transform.position = LORVIRA.PossessController.current.PossessUnit.transform.position;
                        }
                    }
                }
                else if (_Troop.CaptainUnit != null)
                {
                    transform.position = _Troop.CaptainUnit.transform.position;
                }
            }
            else
            {
                transform.position = massCenter;
            }
        }

        private void CriUpdate()
        {
            if (CriAS == null) return;
            if (_Troop == null) return;
            var unitList = _Troop.Units;
            if (unitList == null) return;
            if (unitList.Count == 0) return;

            Vector3 massCenter = Vector3.zero;

            float flock = 0f;

            foreach (var u in unitList)
            {
                var v = u.Agent.velocity;
                var speed = Mathf.Min(v.magnitude, MaxVolumeSpeed);
                flock += speed;
                massCenter += u.AgentPosition * (speed / MaxVolumeSpeed);
            }

            if (_Troop.HasPossessUnit)
            {
                var captainUnit = LORVIRA.PossessController.current?.PossessUnit;
                if (captainUnit != null)
                {
                    var v = captainUnit.Agent.velocity;
                    var speed = Mathf.Min(v.magnitude, MaxVolumeSpeed);
                    flock += speed;
                    massCenter += captainUnit.AgentPosition * (speed / MaxVolumeSpeed);
                }
            }

            if (flock > 0)
            {
                massCenter /= flock / MaxVolumeSpeed;
            }

            float speedScalar = 0f;

            foreach (var u in unitList)
            {
                var v = u.Agent.velocity;
                var speed = Mathf.Min(v.magnitude, MaxVolumeSpeed);
                var dis = u.AgentPosition - massCenter;
                speedScalar += dis.magnitude * (speed / MaxVolumeSpeed);
            }

            if (unitList.Count > 0)
            {
                if (flock > 0)
                {
                    speedScalar /= flock / MaxVolumeSpeed;
                }
            }

            // The same level formula as ComUpdate applies here. Playback starts only above 0.5,
            // which in the example needs more than four units at full speed.
            flock -= MaxVolumeSpeed * 3;
            var v01 = Mathf.Clamp01(flock / (Threshold - MaxVolumeSpeed * 3));
            IsPlay = v01 > 0.5f;

            // Both controls get the same listener distance. It is measured before the position
            // update below, so it uses the previous frame's position.
            CriAS.SetAisacControl("AC_Distance_Float", AudioMgr.GetDistanceFromListener(transform));
            CriAS.SetAisacControl("AC_Distance_Command", AudioMgr.GetDistanceFromListener(transform));

            if (TrackingCaptainUnit)
            {
                if (_Troop.HasPossessUnit)
                {
                    if (LORVIRA.PossessController.current != null)
                    {
                        if (LORVIRA.PossessController.current.PossessUnit != null)
                        {
                            transform.position = LORVIRA.PossessController.current.PossessUnit.transform.position;
                        }
                    }
                }
                else if (_Troop.CaptainUnit != null)
                {
                    transform.position = _Troop.CaptainUnit.transform.position;
                }
            }
            else
            {
                transform.position = massCenter;
            }
        }

        /// <summary>
        /// Play or Stop is called only when the value changes, so the cue is not restarted every
        /// frame.
        /// </summary>
        bool _IsPlay = false;
        bool IsPlay {
            get {
                return _IsPlay;
            }
            set
            {
                if (_IsPlay == value) return;
                _IsPlay = value;
                if (IsPlay)
                {
                    CriAS.Play();
                }
                else
                {
                    CriAS.Stop();
                }
            }
        }

        /// <summary>
        /// The SFX volume is read first, but it is applied only to the CRI source. When muted here,
        /// no components are resolved and the fields keep their inspector values. The profile's cue
        /// name and sheet replace those on the source.
        /// </summary>
        private void Awake()
        {
            float volume = 1f;
            volume = LORVIRA.GameSettings.GetSFXVolume();

            if (AudioMgr.current != null)
            {
                if (AudioMgr.current.CriMuteUnitAudio) return;
            }

            if (AS == null)
            {
                AS = GetComponent<AudioSource>();
            }

            if (CriAS == null)
            {
                CriAS = GetComponent<CriAtomSource>();
            }

            if (CriAS != null)
            {
                if (_Profile != null)
                {
                    CriAS.cueName = _Profile.CriCueName;
                    CriAS.cueSheet = _Profile.CriCueSheet;
                }
                CriAS.volume = volume;
            }

            if (_Troop == null)
            {
                _Troop = GetComponentInParent<Troop>();
            }
        }

        /// <summary>
        /// Selector labels are applied only in CRI mode, once, after Awake has set the cue.
        /// </summary>
        private void Start()
        {
            if (AudioMgr.current != null)
            {
                if (AudioMgr.current.CriMuteUnitAudio) return;
            }

            if (!UseCri) return;
            if (CriAS != null && _Profile != null)
            {
                foreach (var item in _Profile.CriSelectorLabels)
                {
                    this.CriAS.player.SetSelectorLabel(item.Selector, item.Label);
                }
            }
        }
    }
}
