using System.Collections;
using System.Collections.Generic;
using Mivador;
using Mivador.Core;
using Mivador.Unit;
using UnityEngine;

namespace LORVIRA
{
    /// <summary>
    /// Control of the one soldier the player possesses. While possessed the soldier leaves its
    /// troop's unit list (the troop keeps HasPossessUnit) and its battle component reads the
    /// player's input from here: movement relative to the camera, aiming and attacks (run as the
    /// battle component's coroutines by name, so its own StopCoroutine calls reach them),
    /// per-attack cool-downs, the shoulder camera's angle and crossing nav-mesh links with E and Q.
    /// </summary>
    public class PossessController : CurrentBaseT<PossessController>
    {
        /// <summary>
        /// How long a possessed soldier's hit tints its target white.
        /// </summary>
        public const float PossessAttackColorTintDuration = 0.2f;

        [Header("第三人称瞄准镜头")]
        public Camera Possess3rdPersonCameraZoom;
        [Header("瞄准准星")]
        public Transform AimCrosshair;
        [Header("俯仰角范围（负值向上）")]
        public Vector2 YCameraRange = new Vector2(-30f, 60f);

        public TroopUnit PossessUnit { get; private set; }
        public TroopUnitBattleBase PossessUnitBattle { get; private set; }
        public Troop PossessUnitTroop { get; private set; }
        public TroopUnitDetectTargetsBase PossessUnitDetect { get; private set; }
        public bool IsPossess { get { return null != PossessUnit; } }

        [System.NonSerialized]
        public bool IsAttack;
        [System.NonSerialized]
        public bool IsAttackInputReleased = true;
        public bool IsAiming { get; private set; }

        /// <summary>
        /// The mouse movement of this frame, which picks the direction of a swing.
        /// </summary>
        public Vector2 AttackInputVector { get; private set; }

        /// <summary>
        /// The camera's angle from straight up: 90 looks level, more looks down, less looks up.
        /// </summary>
        public float CameraAngleY
        {
            get
            {
                Camera cam = MainCamera;
                return null == cam ? 90f : Vector3.Angle(Vector3.up, cam.transform.forward);
            }
        }

        // Degrees of turn per unit of mouse axis, before the player's sensitivity.
        private const float CameraRotateSpeed = 3f;
        // Turn rate of the soldier toward where it walks, in degrees per second.
        private const float MoveTurnSpeed = 720f;
        // How near an end of a crossing point the soldier has to be to use it.
        private const float MeshLinkRange = 1.5f;
        private const float MeshLinkCrossDuration = 0.5f;

        private readonly Dictionary<int, float> _coolDownEnd = new Dictionary<int, float>();
        private readonly List<PossessNavMeshLinkAssist> _meshLinks = new List<PossessNavMeshLinkAssist>();
        private PossessNavMeshLinkAssist _meshLink;
        private Transform _meshLinkPoint;
        private Transform _lastMeshLinkPoint;
        private Coroutine _crossingMeshLink;
        private Coroutine _delayedStop;
        private bool _exitingCameraState;

        private static Camera MainCamera
        {
            get
            {
                if (null != CameraController.current && null != CameraController.current.Cam)
                    return CameraController.current.Cam;
                return Camera.main;
            }
        }

        /// <summary>
        /// The soldier of the troop the player possesses, if any.
        /// </summary>
        public static bool HasPossessUnit(Troop troop, out TroopUnit unit)
        {
            unit = null;
            if (null == troop || !troop.HasPossessUnit || null == current || null == current.PossessUnit)
                return false;
            if (current.PossessUnitTroop != troop)
                return false;
            unit = current.PossessUnit;
            return true;
        }

        public bool StartPossess(TroopUnit unit)
        {
            if (IsPossess || null == unit || !unit.IsUnitAlive || null == unit.ParentTroop)
                return false;
            var battle = unit.GetComponentInChildren<TroopUnitBattleBase>(true);
            if (null == battle)
                return false;

            PossessUnit = unit;
            PossessUnitBattle = battle;
            PossessUnitTroop = unit.ParentTroop;
            PossessUnitDetect = unit.TroopUnitRadar;
            PossessUnitTroop.Units.Remove(unit);
            PossessUnitTroop.HasPossessUnit = true;

            IsAttack = false;
            IsAiming = false;
            IsAttackInputReleased = true;
            _coolDownEnd.Clear();
            _meshLinks.Clear();
            _meshLinks.AddRange(FindObjectsOfType<PossessNavMeshLinkAssist>());
            ClearMeshLinkData();

            unit.IsPossess = true;
            unit.AgentResetPath();
            if (null != unit.Agent)
                unit.Agent.updateRotation = false;
            // The player fights with the soldier now: its own battle loop stops and drops its target.
            unit.BattleMgr?.StopBattle(false);
            battle.TargetSeeking = null;
            battle.StartCoroutine(battle.StartPossess());

            // The troop is no longer picked (nor the game slowed for the pick) while the player
            // is the soldier.
            TroopMgr.shared.DeselectTroopBasedOnInteractionMode(TroopMgr.shared.TroopSelected, TroopMgr.WhoWannaDeselectTroopEnum.UserSelect);
            if (null != BattleFSMController.current)
                BattleFSMController.current.SwitchState(BattleFSMController.BattleStateType.Possess);
            Share<MessageCenter>.shared.SendMessage("WM_BATTLE_POSSESS_START", unit);
            return true;
        }

        /// <summary>
        /// Gives the soldier back to its troop (a dead one is not given back). A delay keeps the
        /// view on the soldier for that long, e.g. after its death. The possess camera state, if
        /// the platform controller is in it, is left too.
        /// </summary>
        public bool StopPossess(float delay = 0f)
        {
            if (!IsPossess)
                return false;
            if (delay > 0f)
            {
                if (null == _delayedStop)
                    _delayedStop = StartCoroutine(CoStopPossess(delay));
                return true;
            }

            if (!_exitingCameraState && null != PlatformSpecificController.current
                && PlatformSpecificController.current.CurrentCameraControllerState == PlatformSpecificController.CameraControllerState.Possess)
            {
                // The platform controller leaves its possess state and calls back here.
                _exitingCameraState = true;
                PlatformSpecificController.current.SwitchPossessMode();
                _exitingCameraState = false;
                if (!IsPossess)
                    return true;
            }

            if (null != _delayedStop)
            {
                StopCoroutine(_delayedStop);
                _delayedStop = null;
            }

            var unit = PossessUnit;
            var battle = PossessUnitBattle;
            var troop = PossessUnitTroop;
            StopAiming();
            if (null != Possess3rdPersonCameraZoom)
                Possess3rdPersonCameraZoom.enabled = false;
            IsAttack = false;
            IsAttackInputReleased = true;
            AttackInputVector = Vector2.zero;
            _coolDownEnd.Clear();
            if (null != _crossingMeshLink)
            {
                StopCoroutine(_crossingMeshLink);
                _crossingMeshLink = null;
            }
            ClearMeshLinkData();
            _meshLinks.Clear();

            PossessUnit = null;
            PossessUnitBattle = null;
            PossessUnitTroop = null;
            PossessUnitDetect = null;

            if (null != unit)
            {
                unit.IsPossess = false;
                if (null != unit.Agent)
                    unit.Agent.updateRotation = true;
            }
            if (null != battle && battle.isActiveAndEnabled)
            {
                battle.StartCoroutine(battle.ExitPossess());
                if (null != unit && unit.IsUnitAlive)
                    unit.BattleMgr?.ForceStartBattle();
            }
            if (null != troop)
            {
                troop.HasPossessUnit = false;
                if (null != unit && unit.IsUnitAlive)
                    troop.AddUnit(unit, 0);
                else if (!troop.IsTroopAlive)
                    troop.DestroyTroop();
            }

            Share<MessageCenter>.shared.SendMessage("WM_BATTLE_POSSESS_STOP", unit);
            var fsm = BattleFSMController.current;
            if (null != fsm)
            {
                try
                {
                    if (fsm.CurrentState == BattleFSMController.BattleStateType.Possess)
                        fsm.SwitchState(null != TroopMgr.shared.TroopSelected ? BattleFSMController.BattleStateType.Select : BattleFSMController.BattleStateType.NoneSelect);
                }
                catch (System.Exception)
                {
                }
            }
            return true;
        }

        private IEnumerator CoStopPossess(float delay)
        {
            yield return new WaitForSeconds(delay);
            _delayedStop = null;
            StopPossess(0f);
        }

        private void Update()
        {
            // Units with the second combat scheme take their mouse attacks through the combat
            // state machine.
            if (IsPossess && null != PossessUnitBattle && PossessUnitBattle.CombatV2)
            {
                var combat = PossessCombatFSMController.current;
                if (null != combat && null != combat.current_state_behaviour)
                    combat.current_state_behaviour.OnStateUpdate();
            }
        }

        #region movement and camera
        /// <summary>
        /// Walks the soldier along the input, taken relative to the camera's heading. Without
        /// input it stops; while not aiming it turns toward where it walks.
        /// </summary>
        public void Movement(Vector2 input, Vector2 inputRaw)
        {
            if (!IsPossess || null != _crossingMeshLink || !PossessUnit.IsUnitAlive)
                return;
            var agent = PossessUnit.Agent;
            if (null == agent || !agent.enabled)
                return;

            Camera cam = MainCamera;
            float heading = null == cam ? PossessUnit.transform.eulerAngles.y : cam.transform.eulerAngles.y;
            Vector3 dir = Quaternion.Euler(0f, heading, 0f) * new Vector3(input.x, 0f, input.y);
            dir = Vector3.ClampMagnitude(dir, 1f);

            if (inputRaw.sqrMagnitude <= 0f || dir.sqrMagnitude <= 0f)
            {
                if (agent.hasPath)
                    PossessUnit.AgentResetPath();
                return;
            }

            agent.isStopped = false;
            agent.SetDestination(PossessUnit.transform.position + dir);
            if (!IsAiming)
            {
                Quaternion target = Quaternion.LookRotation(dir, Vector3.up);
                PossessUnit.transform.rotation = Quaternion.RotateTowards(PossessUnit.transform.rotation, target, MoveTurnSpeed * Time.deltaTime);
            }
        }

        /// <summary>
        /// Turns the camera by the view input (mouse axes), scaled by the player's sensitivity;
        /// the pitch stays within YCameraRange.
        /// </summary>
        public void UpdateCameraAngle(Vector2 viewInput)
        {
            var cameraController = CameraController.current;
            if (!IsPossess || null == cameraController || null == cameraController.Cam)
                return;
            float speed = CameraRotateSpeed * GameSettings.GetMouseSensitivity();
            Vector3 euler = cameraController.Cam.transform.eulerAngles;
            cameraController.RotateCamera(euler.y + viewInput.x * speed);
            cameraController.CurrentAngleX = Mathf.Clamp(cameraController.CurrentAngleX - viewInput.y * speed, YCameraRange.x, YCameraRange.y);
        }

        /// <summary>
        /// The camera's pitch (positive looks down) and heading, in degrees.
        /// </summary>
        public Vector2 GetCameraAngle()
        {
            Camera cam = MainCamera;
            if (null == cam)
                return Vector2.zero;
            Vector3 euler = cam.transform.eulerAngles;
            return new Vector2(Mathf.DeltaAngle(0f, euler.x), euler.y);
        }

        /// <summary>
        /// Turns the soldier toward the camera's heading, or toward a point, at up to the given
        /// degrees per second.
        /// </summary>
        public void SyncTrackingAngle(float angle_per_second = 360f, Vector3? lookAtPosition = null)
        {
            if (!IsPossess)
                return;
            Transform unit = PossessUnit.transform;
            float heading;
            if (lookAtPosition.HasValue)
            {
                Vector3 dir = lookAtPosition.Value - unit.position;
                dir.y = 0f;
                if (dir.sqrMagnitude <= 0f)
                    return;
                heading = Quaternion.LookRotation(dir, Vector3.up).eulerAngles.y;
            }
            else
            {
                Camera cam = MainCamera;
                if (null == cam)
                    return;
                heading = cam.transform.eulerAngles.y;
            }
            unit.rotation = Quaternion.RotateTowards(unit.rotation, Quaternion.Euler(0f, heading, 0f), angle_per_second * Time.deltaTime);
        }

        /// <summary>
        /// Points the aiming camera the way the view camera looks.
        /// </summary>
        public void Update3rdPersonZoomCameraBaseOnAngle()
        {
            Camera cam = MainCamera;
            if (null == Possess3rdPersonCameraZoom || null == cam)
                return;
            Possess3rdPersonCameraZoom.transform.SetPositionAndRotation(cam.transform.position, cam.transform.rotation);
        }
        #endregion

        #region aiming and attack
        public void UpdateAttackInputVector()
        {
            AttackInputVector = new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));
        }

        public bool CanAiming()
        {
            return IsPossess && null != PossessUnitBattle && PossessUnitBattle.CanAiming();
        }

        public void ShowCanNotAimReason2Player()
        {
            if (!IsPossess || null == PossessUnitBattle || null == UI_BattleUI_PossessControl.current)
                return;
            string reason = PossessUnitBattle.CanNotAimReason();
            if (!string.IsNullOrEmpty(reason))
                UI_BattleUI_PossessControl.current.ShowMessage(reason);
        }

        public void StartAiming()
        {
            if (!IsPossess || IsAiming || null == PossessUnitBattle)
                return;
            IsAiming = true;
            PossessUnitBattle.StartCoroutine("StartAiming");
        }

        /// <summary>
        /// Runs each frame while aim is held: the soldier keeps facing the aim.
        /// </summary>
        public void Aiming()
        {
            if (IsAiming)
                SyncTrackingAngle();
        }

        public void StopAiming()
        {
            if (!IsAiming)
                return;
            IsAiming = false;
            if (null != PossessUnitBattle && PossessUnitBattle.isActiveAndEnabled)
                PossessUnitBattle.StartCoroutine("StopAiming");
        }

        /// <summary>
        /// The attack of a press: the aimed shot while aiming, else the plain attack.
        /// </summary>
        public void Attack()
        {
            PossessAttack(false);
        }

        /// <summary>
        /// Releases the aimed shot while aiming; otherwise the plain attack, unless only an aimed
        /// shot is wanted (a held fire button with auto fire).
        /// </summary>
        public void PossessAttack(bool aimedOnly)
        {
            if (!IsPossess || null == PossessUnitBattle || PossessUnitBattle.CombatV2 || !PossessUnit.IsUnitAlive)
                return;
            if (IsAiming)
                PossessUnitBattle.StartCoroutine("PossessAimingAttack");
            else if (!aimedOnly)
                PossessUnitBattle.StartCoroutine("PossessAttack");
        }

        /// <summary>
        /// Whether the attack of that slot (see PossessPlayerBattle.PossessAttactType) is ready.
        /// </summary>
        public bool CheckPossessAttackCoolDown(int timeFlag = 0)
        {
            float end;
            return !_coolDownEnd.TryGetValue(timeFlag, out end) || Time.time >= end;
        }

        public void StartPossessAttackCoolDown(int index = 0, float duration = 0.5f)
        {
            _coolDownEnd[index] = Time.time + duration;
        }
        #endregion

        #region nav-mesh links
        /// <summary>
        /// Finds the crossing point whose end the soldier stands at. Arriving at an end whose
        /// crossing is automatic crosses at once.
        /// </summary>
        public void UpdateMeshLinkData()
        {
            _meshLink = null;
            _meshLinkPoint = null;
            if (!IsPossess || null != _crossingMeshLink)
                return;
            Vector3 position = PossessUnit.transform.position;
            float nearest = MeshLinkRange * MeshLinkRange;
            foreach (var link in _meshLinks)
            {
                if (null == link || !link.isActiveAndEnabled)
                    continue;
                foreach (var point in new[] { link.HigherPoint, link.LowerPoint })
                {
                    if (null == point)
                        continue;
                    float distance = (point.position - position).sqrMagnitude;
                    if (distance <= nearest)
                    {
                        nearest = distance;
                        _meshLink = link;
                        _meshLinkPoint = point;
                    }
                }
            }

            bool arrived = null != _meshLinkPoint && _meshLinkPoint != _lastMeshLinkPoint;
            _lastMeshLinkPoint = _meshLinkPoint;
            if (arrived)
            {
                if (_meshLinkPoint == _meshLink.LowerPoint && _meshLink.AutoAcrossHigher)
                    MoveAcrossMeshLink(true);
                else if (_meshLinkPoint == _meshLink.HigherPoint && _meshLink.AutoAcrossLower)
                    MoveAcrossMeshLink(false);
            }
        }

        /// <summary>
        /// Crosses the point the soldier stands at, up from its lower end or down from its higher
        /// end, if the point is open to the soldier. Returns whether a crossing started.
        /// </summary>
        public bool MoveAcrossMeshLink(bool up)
        {
            if (!IsPossess || null == _meshLink || null == _meshLinkPoint || null != _crossingMeshLink)
                return false;
            Transform from = up ? _meshLink.LowerPoint : _meshLink.HigherPoint;
            if (from != _meshLinkPoint || null == (up ? _meshLink.HigherPoint : _meshLink.LowerPoint))
                return false;
            if (!_meshLink.Active || !_meshLink.AllowMeshLink || !_meshLink.AcceptUnitType(PossessUnit.TroopUnitMovementType))
                return false;
            var agent = PossessUnit.Agent;
            if (null == agent)
                return false;

            Vector3 target = _meshLink.AnotherPointPos(from);
            if (_meshLink.CheckWalkableBeforeUseThis)
            {
                UnityEngine.AI.NavMeshHit hit;
                if (!UnityEngine.AI.NavMesh.SamplePosition(target, out hit, 1f, agent.areaMask))
                    return false;
                target = hit.position;
            }
            _meshLink.Link(PossessUnit);
            // The far end counts as reached already, so an automatic crossing there does not send
            // the soldier straight back.
            _lastMeshLinkPoint = up ? _meshLink.HigherPoint : _meshLink.LowerPoint;
            _crossingMeshLink = StartCoroutine(CoMoveAcrossMeshLink(PossessUnit, target));
            return true;
        }

        private IEnumerator CoMoveAcrossMeshLink(TroopUnit unit, Vector3 target)
        {
            var agent = unit.Agent;
            unit.AgentResetPath();
            bool agentEnabled = agent.enabled;
            agent.enabled = false;
            Vector3 start = unit.transform.position;
            float timer = 0f;
            while (timer < MeshLinkCrossDuration && null != unit)
            {
                timer += Time.deltaTime;
                unit.transform.position = Vector3.Lerp(start, target, timer / MeshLinkCrossDuration);
                yield return null;
            }
            if (null != unit)
            {
                agent.enabled = agentEnabled;
                if (agent.enabled)
                    agent.Warp(target);
            }
            _crossingMeshLink = null;
        }

        public void ClearMeshLinkData()
        {
            _meshLink = null;
            _meshLinkPoint = null;
            _lastMeshLinkPoint = null;
        }
        #endregion
    }
}
