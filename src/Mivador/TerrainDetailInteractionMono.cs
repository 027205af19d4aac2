/*
 * Per-unit component that tells the terrain grass system how its owner disturbs detail and water,
 * and drives the owner's behavior in water. Through ITerrainDetailInteraction it exposes cut type,
 * current radius, wedge angle, owner, measured speed and a trail. The trail's head is the owner's
 * live position, and older points shrink to zero radius over TrailDuration. Water volumes call
 * OnEnterWater and OnExitWater; a count of overlapping volumes decides when drag, agent speed and
 * the ripple are applied and restored, and FixedUpdate adds buoyancy and drag. For TRAMP units,
 * death and removal hooks shrink the trampled radius, then destroy this object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Mivador.Unit;
using UnityEngine;

namespace Mivador
{
    public class TerrainDetailInteractionMono : MonoBehaviour, ITerrainDetailInteraction
    {
        /// <summary>
        /// Read by the grass volume to pick the cut; only TRAMP also enables the death and removal
        /// handling set up in Awake.
        /// </summary>
        public TerrainDetailCutTypeEnum CutType;
        /// <summary>
        /// Base radius in world units, used directly by trail points and ripple sizing. The
        /// interface Radius reports _radiusInternal instead, which starts equal to this and changes
        /// after death.
        /// </summary>
        public float Radius;

        [Header("扇形 一半的角度,如果为圆形，此项忽略")]
        [Range(0, 180f)]
        public float HalfArcAngle;
        /// <summary>
        /// Defaults to this transform in Awake when left empty; all trail and ripple positions
        /// follow it.
        /// </summary>
        public Transform Owner;

        // ---------- 落水相关配置 -----------
        [Header("水中最大浮力")]
        public float MaxFloatingPower = 3000;

        [Header("水中阻力")]
        public float WaterDrag = 10;

        [Header("水波尺寸倍率")]
        public float RippleSizeMultiplier = 1;

        [Header("落水产生水花")]
        public bool HasDropSpray = true;

        [Header("水中产生水波")]
        public bool HasRipple = true;

        [Header("水中奔跑时产生水花")]
        public bool HasRunningSpray = true;

        [Header("动态水波大小")]
        public bool DynamicRippleSize = true;

        /// <summary>
        /// Read-only. When true, death force-exits water and skips the removal-time shrink, and
        /// FixedUpdate applies no buoyancy.
        /// </summary>
        public bool DisableFloating
        {
            get => _DisableFloating;
        }

        [Header("CutType =TRAMP时， 此项有效， 单位死亡之后,尸体对草地的踩踏半径")]
        public float TrampRadiusAfterDeath = 1f;

        [Header("如果 Type为TRAMP，此项为轨迹的最小间隔 ")]
        public float TrailMinGap = 0.1f;

        /// <summary>
        /// The cap is applied before the live head entry is re-added, so the list can hold one
        /// entry more than this value.
        /// </summary>
        [Header("<= 0表示轨迹点没有上限")]
        public int MaxTrailPointCount = -1;

        /// <summary>
        /// Lifetime in seconds of each recorded trail point; its radius shrinks linearly over this
        /// time.
        /// </summary>
        public float TrailDuration = 2;

        /// <summary>
        /// Newest first: index 0 is the live entry, followed by recorded points in order of age.
        /// </summary>
        protected List<TerrainDetailInteractionTrail> _trails = new List<TerrainDetailInteractionTrail>();

        // ---------- 落水相关参数 -----------
        protected float _WaterLevel;
        /// <summary>
        /// Speed in units per second, refreshed in FixedUpdate only on sampled steps that moved;
        /// otherwise the last value is kept.
        /// </summary>
        protected float _CurrentVelocity;

        /// <summary>
        /// Holds the time of the last velocity sample; the next sample divides the distance moved
        /// by the time since then.
        /// </summary>
        protected float _DeltaTime;
        private float _DefaultAngularDrag;
        /// <summary>
        /// Counts fixed steps since the last sample; a sample needs more than 5, so it happens at
        /// most once every 6 steps.
        /// </summary>
        protected int _FrameCount;
        /// <summary>
        /// Set by a forced exit. It blocks all further OnEnterWater calls and ripple updates until
        /// OnEnable clears it.
        /// </summary>
        protected bool _WaterForceExit;
        /// <summary>
        /// Makes the first FixedUpdate after enabling reseed the previous position, so no jump is
        /// measured.
        /// </summary>
        private bool _FirstFrame;

        /// <summary>
        /// Water profile whose SpeedDecrease is currently applied to the unit; null when none is
        /// applied.
        /// </summary>
        protected TerrainWaterProfile _CurrentWater;
        private bool _DisableFloating;

        protected ParticleSystem.MinMaxCurve _DefaultRippleSize;
        /// <summary>
        /// Shared by all instances so each new ripple gets its own sorting values.
        /// </summary>
        private static int _SortingCount;

        #region Interface methods

        int ITerrainDetailInteraction.EffectConfigMask
        {
            get
            {
                var ret = 0;
                // Drop spray is requested only while not already inside any water volume, that is,
                // for the entering splash.
                if (HasDropSpray && _EnteredTrigger < 1)
                {
                    ret = ret | TerrainWater.DROP_SPRAY;
                }
                if (HasRipple)
                {
                    ret = ret | TerrainWater.RIPPLE;
                }
                if (HasRunningSpray)
                {
                    ret = ret | TerrainWater.SPEED_SPRAY;
                }
                return ret;
            }
        }
        float ITerrainDetailInteraction.CurrentVelocity => _CurrentVelocity;
        /// <summary>
        /// True while at least one entered water volume has not been exited.
        /// </summary>
        bool ITerrainDetailInteraction.InWater => _EnteredTrigger > 0;
        TerrainDetailCutTypeEnum ITerrainDetailInteraction.CutType => CutType;
        /// <summary>
        /// Reports the possibly shrinking internal radius rather than the configured Radius.
        /// </summary>
        float ITerrainDetailInteraction.Radius => _radiusInternal;
        float ITerrainDetailInteraction.HalfArcAngle => HalfArcAngle;

        Transform ITerrainDetailInteraction.Owner
        {
            get
            {
                // Unity's overloaded == makes this true for a destroyed component, so callers get
                // null instead of an exception.
                if (null == this || null == this.gameObject)
                {
                    return null;
                }
                if (null != Owner)
                {
                    return Owner;
                }
                else
                {
                    return transform;
                }
            }
        }

        List<TerrainDetailInteractionTrail> ITerrainDetailInteraction.Trail => _trails;

        #endregion

        /// <summary>
        /// Radius reported to the grass system. It becomes TrampRadiusAfterDeath on death and is
        /// lerped to 0 by the removal coroutine.
        /// </summary>
        protected float _radiusInternal;
        protected void Awake()
        {
            // Without a manager that has interaction enabled, the object is deactivated and this
            // component destroyed, so none of the setup below runs.
            if (null == CurrentBaseT<TerrainDetailInteractionMgr>.current || !CurrentBaseT<TerrainDetailInteractionMgr>.current.HasTerrainDetailInteraction)
            {
                this.gameObject.SetActive(false);
                Destroy(this);
                return;
            }
            _radiusInternal = Radius;
            _WaterForceExit = false;
            // Owner must be set before _lastPos and the trail entries read its position.
            if (null == Owner)
            {
                Owner = this.transform;
            }
            _lastPos = Owner.position;
            _tu = this.GetComponentInParent<TroopUnit>();
            // Death and removal hooks are attached only for trampling units that have a TroopUnit
            // in their parents.
            if (null != _tu
                && TerrainDetailCutTypeEnum.TRAMP == this.CutType)
            {
                _tu.OnUnitDeath += v =>
                {
                    // Example: with TrampRadiusAfterDeath 1, a dead unit reports a 1-unit radius
                    // until it is removed.
                    _radiusInternal = TrampRadiusAfterDeath;
                    if (DisableFloating)
                    {
                        OnExitWater(forceExit: true);
                        // With floating disabled, the object leaves water immediately and fades
                        // over half the trail duration.
                        StartCoroutine(CoAfterUnitGameObjectIsRemoved(TrailDuration * .5f));
                    }
                };
                _tu.OnUnitGameObjectWillBeRemoved += OnUnitGameObjectWillBeRemoved;
            }
        }

        private void OnUnitGameObjectWillBeRemoved(Vector3 arg1)
        {
            if (null != this.transform)
            {
                // Unparents this object from the unit's hierarchy before the unit's object is
                // removed, then lets the trail fade.
                this.transform.SetParent(null);
                if (!DisableFloating)
                {
                    StartCoroutine(CoAfterUnitGameObjectIsRemoved(TrailDuration));
                }
            }
        }
        /// <summary>
        /// Fades the reported radius from TrampRadiusAfterDeath to 0 over duration, then
        /// unregisters from the manager and destroys this object. A duration of 0 or less destroys
        /// it at once.
        /// </summary>
        protected IEnumerator CoAfterUnitGameObjectIsRemoved(float duration)
        {
            if (duration <= 0)
            {
                Destroy(this.gameObject);
                yield break;
            }
            var timer = duration;
            while (timer > 0)
            {
                timer -= Time.deltaTime;
                // Example: duration 2 and TrampRadiusAfterDeath 1 give 0.5 after one second.
                _radiusInternal = Mathf.Lerp(0, TrampRadiusAfterDeath, timer / duration);
                yield return null;
            }
            CurrentBaseT<TerrainDetailInteractionMgr>.current?.Remove(this);
            Destroy(this.gameObject);
        }
        protected void OnEnable()
        {
            _WaterForceExit = false;
            // Created only once, so the same instance can be found and removed from _trails every
            // Update.
            if (null == _TrampCurrent)
            {
                _TrampCurrent = new TerrainDetailInteractionTrail();
                _TrampCurrent.Value = new Vector4(Owner.position.x, Owner.position.y, Owner.position.z, Radius);
                _TrampCurrent.Timer = TrailDuration + .1f;
            }
            _FirstFrame = true;
        }

        protected TerrainDetailInteractionTrail _TrampCurrent;

        protected void Start()
        {
            var trampCurrent = new TerrainDetailInteractionTrail();
            trampCurrent.Value = new Vector4(Owner.position.x, Owner.position.y, Owner.position.z, Radius);
            // Starts the velocity timer at the current time, so the first speed sample measures a
            // real interval.
            _DeltaTime = Time.time;
        }

        protected Vector3 _lastPos;

        /// <summary>
        /// Rebuilds the trail each frame. It removes the live head and records a new point if the
        /// object moved at least TrailMinGap since the last recorded point. It then trims to the
        /// cap, ages and shrinks older points, and re-inserts the live head at the owner's current
        /// position.
        /// </summary>
        protected void Update()
        {
            UpdateRipplePosAndSize();
            var insertNext = false;
            // Compared squared to avoid a square root: with TrailMinGap 0.1, a move of 0.1 units
            // or more records a point.
            if ((_lastPos - this.transform.position).sqrMagnitude >= TrailMinGap * TrailMinGap)
            {
                insertNext = true;
            }
            if (_trails.Count > 0)
            {
                // Removing the head before the aging loop keeps its timer from running down, so it
                // never expires.
                _trails.Remove(_TrampCurrent);
            }
            if (insertNext && null != Owner)
            {
                var commonT = new TerrainDetailInteractionTrail();
                commonT.Value = new Vector4(Owner.position.x, Owner.position.y, Owner.position.z, Radius);
                commonT.Timer = TrailDuration;
                _trails.Insert(0, commonT);
                _lastPos = this.transform.position;
                if (MaxTrailPointCount > 0)
                {
                    while (_trails.Count > MaxTrailPointCount)
                    {
                        // Drops the oldest points from the end of the list.
                        _trails.RemoveAt(_trails.Count - 1);
                    }
                }
            }

            // Iterates backwards so RemoveAt does not skip entries.
            for (var i = _trails.Count - 1; i >= 0; --i)
            {
                var trail = _trails[i];
                trail.Timer -= Time.deltaTime;
                if (trail.Timer <= 0)
                {
                    _trails.RemoveAt(i);
                    continue;
                }
                else
                {
                    var val = trail.Value;
                    // Example: with Radius 2 and TrailDuration 2, a point with 0.5 s left has
                    // radius 0.5.
                    val.w = Mathf.Lerp(0, Radius, trail.Timer / TrailDuration);
                    trail.Value = val;
                }
            }

            if (null == Owner)
            {
                return;
            }
            // The head always carries the full configured Radius at the owner's current position.
            _TrampCurrent.Value = new Vector4(Owner.position.x, Owner.position.y, Owner.position.z, Radius);
            _trails.Insert(0, _TrampCurrent);
        }

        protected TroopUnit _tu;
        /// <summary>
        /// Samples speed on every sixth fixed step. While in water with floating enabled, it pushes
        /// the rigidbody up by buoyancy and against its movement since the last sample by drag.
        /// </summary>
        protected void FixedUpdate()
        {
            if (_FirstFrame)
            {
                _FirstFrame = false;
                _lastFramePos = this.transform.position;
            }
            var diff = this.transform.position - _lastFramePos;
            _FrameCount += 1;
            if (diff.magnitude > 0 && _FrameCount > 5)
            {
                _FrameCount = 0;
                // Example: moving 0.6 units in 0.12 s since the last sample gives a velocity of 5.
                var velocity = diff.magnitude / (Time.time - _DeltaTime);
                _CurrentVelocity = velocity;
                _lastFramePos = this.transform.position;
                _DeltaTime = Time.time;
            }

            if (_EnteredTrigger > 0 && _tu != null && _tu.Rig != null && !DisableFloating)
            {
                // Example: full strength with MaxFloatingPower 3000 gives an upward acceleration
                // of 15.
                _tu.Rig.AddForce(Vector3.up * GetFloatingSterngth() / 200, ForceMode.Acceleration);
                // Drag acts opposite the movement since the last sample: velocity 2 and WaterDrag
                // 10 give an acceleration of 5.
                _tu.Rig.AddForce(diff.normalized * _CurrentVelocity * WaterDrag * -1 / 4, ForceMode.Acceleration);
            }

        }

        protected Vector3 _lastFramePos;
        protected void OnDisable()
        {

        }

        /// <summary>
        /// Detaches the removal handler so the unit no longer calls into this destroyed component.
        /// </summary>
        protected void OnDestroy()
        {
            if (null != _tu)
            {
                _tu.OnUnitGameObjectWillBeRemoved -= OnUnitGameObjectWillBeRemoved;
            }
        }

        // ---------- 落水相关 Start -----------
        protected int _EnteredTrigger;
        /// <summary>
        /// Ripple effect instance, created on the first entry that supplies a prefab and reused for
        /// every later entry.
        /// </summary>
        GameObject _InstanceRipple;
        /// <summary>
        /// Particle systems of the ripple; index 0 is the one resized each frame and the one kept
        /// when running spray is off.
        /// </summary>
        protected List<ParticleSystem> _ParticleRipple;

        /// <summary>
        /// Called by a water volume on entry with a ripple prefab and the water surface height.
        /// Each call is meant to be matched by an OnExitWater, so _EnteredTrigger, the count of
        /// overlapping volumes, returns to 0.
        /// </summary>
        public void OnEnterWater(GameObject pref, float height)
        {
            if (_WaterForceExit)
            {
                return;
            }
            _WaterLevel = height;
            if (this._tu != null && this._tu.Rig != null)
            {
                // The original angular drag is saved only for the first overlapping volume, so
                // nested entries do not overwrite it with 100.
                if (_EnteredTrigger == 0)
                {
                    _DefaultAngularDrag = _tu.Rig.angularDrag;
                }
                _tu.Rig.angularDrag = 100;
            }

            // With no prefab, the entry is only counted; no ripple is created or played.
            if (pref == null)
            {
                _EnteredTrigger += 1;
                return;
            }

            if (null == _InstanceRipple)
            {
                // Resetting before the increment below leaves the count at 1 right after the
                // ripple is created.
                _EnteredTrigger = 0;
                _InstanceRipple = GameObject.Instantiate(pref);
                if (null == _InstanceRipple)
                {
                    return;
                }
                _InstanceRipple.transform.SetParent(this.transform);
                _InstanceRipple.transform.localPosition = Vector3.zero;
                // Dividing by 1.73, about the magnitude of a (1,1,1) scale, gives a unit-scaled
                // owner a scale of Radius * RippleSizeMultiplier; Radius 2 and multiplier 1 give
                // scale 2.
                _InstanceRipple.transform.localScale = Vector3.one * Radius * Owner.transform.lossyScale.magnitude * RippleSizeMultiplier / 1.73f;
                _InstanceRipple.SetActive(true);
                _ParticleRipple = new List<ParticleSystem>(_InstanceRipple.GetComponentsInChildren<ParticleSystem>());

                // Keeps only the first particle system; each other one has its component destroyed
                // and is dropped from the list.
                if (!HasRunningSpray)
                {
                    for (var i = 1; i < _ParticleRipple.Count; ++i)
                    {
                        GameObject.Destroy(_ParticleRipple[i]);
                    }
                    var remain = _ParticleRipple[0];
                    _ParticleRipple.Clear();
                    _ParticleRipple.Add(remain);
                }

                // Saved so UpdateRipplePosAndSize can scale from the original size every frame
                // instead of compounding.
                _DefaultRippleSize = _ParticleRipple[0].main.startSize;
                var particleRenderer = _ParticleRipple[0].GetComponent<ParticleSystemRenderer>();
                if (particleRenderer != null)
                {
                    // Example: a counter of 255 gives fudge 255 and order 256, then wraps to 0 for
                    // the next ripple.
                    particleRenderer.sortingFudge = _SortingCount++;
                    particleRenderer.sortingOrder = _SortingCount;
                    _SortingCount = _SortingCount % 256;
                }
            }

            _EnteredTrigger += 1;
            foreach (var p in _ParticleRipple)
            {
                p?.Play();
            }
        }

        /// <summary>
        /// Profile-based entry with the same counting, drag and ripple handling as the prefab
        /// overload. It also applies the profile's agent speed change.
        /// </summary>
        public void OnEnterWater(TerrainWaterProfile profile, float height)
        {
            if (_WaterForceExit)
            {
                return;
            }
            _WaterLevel = height;
            if (this._tu != null && this._tu.Rig != null)
            {
                if (_EnteredTrigger == 0)
                {
                    _DefaultAngularDrag = _tu.Rig.angularDrag;
                }
                _tu.Rig.angularDrag = 100;
                // On a change of profile, the previous SpeedDecrease is undone before the new one
                // is applied negated. This happens only when the unit has a rigidbody.
                if (_CurrentWater != profile)
                {
                    if (_CurrentWater != null)
                    {
                        _tu.UpdateAgentSpeedByPercent(_CurrentWater.SpeedDecrease);
                    }
                    _CurrentWater = profile;
                    if (_CurrentWater != null)
                    {
                        _tu.UpdateAgentSpeedByPercent(-_CurrentWater.SpeedDecrease);
                    }
                }
            }

            if (profile == null)
            {
                _EnteredTrigger += 1;
                return;
            }
            // A profile without a ripple prefab can leave _ParticleRipple null, which the check
            // after counting handles.
            if (profile.EffectTrampRipple != null && _InstanceRipple == null)
            {
                _EnteredTrigger = 0;
                _InstanceRipple = GameObject.Instantiate(profile.EffectTrampRipple);
                if (null == _InstanceRipple)
                {
                    return;
                }
                _InstanceRipple.transform.SetParent(this.transform);
                _InstanceRipple.transform.localPosition = Vector3.zero;
                _InstanceRipple.transform.localScale = Vector3.one * Radius * Owner.transform.lossyScale.magnitude * RippleSizeMultiplier / 1.73f;
                _InstanceRipple.SetActive(true);
                _ParticleRipple = new List<ParticleSystem>(_InstanceRipple.GetComponentsInChildren<ParticleSystem>());

                if (!HasRunningSpray)
                {
                    for (var i = 1; i < _ParticleRipple.Count; ++i)
                    {
                        GameObject.Destroy(_ParticleRipple[i]);
                    }
                    var remain = _ParticleRipple[0];
                    _ParticleRipple.Clear();
                    _ParticleRipple.Add(remain);
                }

                _DefaultRippleSize = _ParticleRipple[0].main.startSize;
                var particleRenderer = _ParticleRipple[0].GetComponent<ParticleSystemRenderer>();
                if (particleRenderer != null)
                {
                    particleRenderer.sortingFudge = _SortingCount++;
                    particleRenderer.sortingOrder = _SortingCount;
                    _SortingCount = _SortingCount % 256;
                }
            }

            _EnteredTrigger += 1;
            if (_ParticleRipple == null)
            {
                return;
            }
            foreach (var p in _ParticleRipple)
            {
                p?.Play();
            }
        }

        /// <summary>
        /// Runs each Update and does nothing unless the owner is in water, not force-exited, and
        /// has a ripple. It places the ripple at Owner.position passed through x0z(), raised by the
        /// water level. It then rescales the first particle system's start size from its default by
        /// depth and speed.
        /// </summary>
        public void UpdateRipplePosAndSize()
        {
            if (_WaterForceExit)
            {
                return;
            }
            if (_InstanceRipple == null)
            {
                return;
            }
            if (_ParticleRipple == null)
            {
                return;
            }
            if (null == Owner)
            {
                return;
            }
            if (_EnteredTrigger < 1)
            {
                return;
            }
            var radius = Radius * RippleSizeMultiplier;
            _InstanceRipple.transform.position = Owner.position.x0z() + Vector3.up * _WaterLevel;
            var main = _ParticleRipple[0].main;
            var baseHeight = Owner.position.y;
            // Depth is how far the water surface lies above the owner's pivot; it is negative when
            // the owner is above it.
            var depth = _WaterLevel - baseHeight;

            var startSize = _DefaultRippleSize;
            // Example: with Radius * multiplier 1, depth 2 gives 1.01, depth 2.5 gives 0.51, and
            // depth 3 or more gives 0.01.
            var mul = Mathf.Clamp01((radius * 3 - depth) / radius) + .01f;
            if (DynamicRippleSize)
            {
                // Example: a speed of 2 multiplies the size by 2.2.
                mul *= 1 + _CurrentVelocity * .6f;
            }
            startSize.constantMin *= mul;
            startSize.constantMax *= mul;
            // Assigning through the main module struct writes the new size to the live particle
            // system.
            main.startSize = startSize;
        }

        /// <summary>
        /// Called on leaving a volume; forceExit zeroes the count and blocks re-entry until the
        /// component is re-enabled. Once no volume is counted, drag and speed are restored and the
        /// ripple stops emitting.
        /// </summary>
        public void OnExitWater(bool forceExit = false)
        {
            _EnteredTrigger -= 1;
            if (forceExit)
            {
                _EnteredTrigger = 0;
                _WaterForceExit = true;
            }

            if (_EnteredTrigger < 1)
            {
                if (this._tu != null && this._tu.Rig != null)
                {
                    _tu.Rig.angularDrag = _DefaultAngularDrag;
                    if (_CurrentWater != null)
                    {
                        _tu.UpdateAgentSpeedByPercent(_CurrentWater.SpeedDecrease);
                        _CurrentWater = null;
                    }
                }

                if (_InstanceRipple == null)
                {
                    // PS: 为了处理 on/off 的判断， 不能用 OnDisable， OnDestroy 事件移除
                    return;
                }
                if (_ParticleRipple == null)
                {
                    return;
                }
                foreach (var p in _ParticleRipple)
                {
                    // StopEmitting lets existing ripples finish instead of clearing them.
                    p?.Stop(false, ParticleSystemStopBehavior.StopEmitting);
                }
            }
        }

        /// <summary>
        /// Buoyancy scaled by how deep the owner sits: 0 at Radius or more above the water level,
        /// MaxFloatingPower at Radius or more below it.
        /// </summary>
        public float GetFloatingSterngth()
        {
            var baseHeight = Owner.position.y;
            // Example: water level 0, owner at -0.5 and Radius 1 give (0 + 0.5 + 1) / 2 = 0.75, so
            // 2250 with the default 3000.
            var strength = (_WaterLevel - baseHeight + Radius) / (2 * Radius);
            return Mathf.Clamp01(strength) * MaxFloatingPower;
        }
        // ---------- 落水相关 End -----------
    }
}
