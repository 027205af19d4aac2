/*
 * Drives one unit through a jump attack as a coroutine started by TakeEffect. The unit first walks
 * to its start slot with obstacle avoidance off. It then jumps along a computed arc to its target
 * slot with its NavMeshAgent disabled, lands, spawns a damaging hit effect and resumes battle. It
 * registers with WorkerThreadMgr on start, reports OnWorkerThreadStart at take-off and
 * OnWorkerThreadFinished when done or interrupted. InterruptInstantly tells InterruptEffect
 * whether the coroutine may still be stopped.
 */
using Mivador.Weapon;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    public class Ability_JumpSlash_WorkerThread : MonoBehaviour, ITroopAbilityWorkerThread
    {
        #region Custom Variable
        [SerializeField] bool EnableDebugging = false;
        TroopUnit _tu = null;
        /// <summary>
        /// Avoidance type saved before the walk to the start slot; it is restored on arrival or on
        /// an instant interrupt.
        /// </summary>
        UnityEngine.AI.ObstacleAvoidanceType _agent_avoidance_rec;
        private Coroutine _lastCoroutine = null;
        /// <summary>
        /// Keeps a restarted run from saving NoObstacleAvoidance as the original value while
        /// avoidance is still switched off.
        /// </summary>
        private bool _avoidanceDisabled = false;
        #endregion

        #region Interface Variable
        public ITroopAbilityWorkerThreadMgr WorkerThreadMgr { get; set; }
        public bool InterruptInstantly { get; set; } = false;
        public bool Interruptable => true;
        #endregion

        #region Custom Function

        private void Awake()
        {
            _tu = GetComponent<TroopUnit>();
        }
        #endregion

        #region Interface Function
        /// <summary>
        /// Only one run per unit: any running coroutine is stopped before the new one starts.
        /// </summary>
        public void TakeEffect(Ability_JumpSlash.Data data, Vector3 startPos, Vector3 targetPos, GameObject hitEffect)
        {
            if (_lastCoroutine != null)
            {
                StopCoroutine(_lastCoroutine);
            }
            _lastCoroutine = StartCoroutine(CoTakeEffect(data, startPos, targetPos, hitEffect));
        }

        /// <summary>
        /// While InterruptInstantly is true, that is while approaching or after landing, the run is
        /// stopped. If the unit's patch flag is set, its agent, avoidance, animation triggers and
        /// battle are also restored. During the jump the flag is false, so the unit finishes its
        /// arc and only the manager is told it is done.
        /// </summary>
        public void InterruptEffect()
        {
            if (InterruptInstantly) // was interrupted , stop self
            {
                if (_lastCoroutine != null)
                {
                    StopCoroutine(_lastCoroutine);
                }
                if (_tu != null && _tu.Agent != null && _tu.m_bPatchRestartBattleAfterAbilityInterruption)
                {
                    _tu.Agent.enabled = true;
                    _tu.Agent.obstacleAvoidanceType = _agent_avoidance_rec;
                    _avoidanceDisabled = false;
                    _tu.PunResetTrigger("JumpSlash");
                    _tu.PunSetTrigger("Idle");
                    _tu.BattleMgr.ForceStartBattle();
                }
            }

            WorkerThreadMgr.OnWorkerThreadFinished(this);
        }
        #endregion
        #region Internal Function

        IEnumerator CoTakeEffect(Ability_JumpSlash.Data data, Vector3 startPos, Vector3 targetPos, GameObject hitEffect)
        {
            // Dead or incomplete units end here without registering, so they never count in the
            // manager's list.
            if (_tu == null || !_tu.IsUnitAlive || _tu.UnitPathFindingRef == null)
            {
                yield break;
            }
            WorkerThreadMgr.AddWorkerThread(this);
            // A falling unit gets a single frame before the run continues.
            if (null != _tu && _tu.IsFalling)
            {
                yield return null;
            }
            InterruptInstantly = true;
            if (NavMesh.SamplePosition(targetPos, out var nmh, 0.5f, _tu.Agent.areaMask))
                targetPos = nmh.position;
            _tu.BattleMgr.StopBattle(true);
            if (!_avoidanceDisabled)
                this._agent_avoidance_rec = _tu.Agent.obstacleAvoidanceType;
            _avoidanceDisabled = true;
            _tu.Agent.obstacleAvoidanceType = UnityEngine.AI.ObstacleAvoidanceType.NoObstacleAvoidance;
            float timer = 0;
            _tu.SetDestination(startPos, false, true);
            DebugText($"Setting StartPos Navmesh{startPos}");
            while (_tu.Agent.pathPending)
            {
                yield return null;
            }
            yield return new WaitForSeconds(0.1f); // wait in case the agent will teleport
                                                   // check whether the unit using this ability has arrived at the start position
            DebugText($"Prepare check position {_tu.Agent.nextPosition}");
            // Loops until the unit is off any cross-NavMesh move and within one agent radius
            // horizontally and half the agent height vertically of startPos, re-issuing the
            // destination every 0.1 s.
            while (_tu.UnitPathFindingRef.MoveAcrossNavMeshesStatus ||
                    (GameUtility.HorizonOffset(_tu.Agent.nextPosition, startPos).sqrMagnitude
                                    > _tu.Agent.radius * _tu.Agent.radius
                     || GameUtility.VerticalOffset(_tu.Agent.nextPosition, startPos)
                                    > _tu.Agent.height * 0.5f)
                )
            {

                DebugText($"Checking position {_tu.Agent.nextPosition}");
                _tu.SetDestination(startPos, false, true);
                // Only checks that find an invalid path add 0.1 to the timer, so more than 30 such
                // checks (about 3 s) abandon the run through InterruptEffect.
                if (!_tu.Agent.pathPending && _tu.Agent.pathStatus == UnityEngine.AI.NavMeshPathStatus.PathInvalid)
                {
                    timer += 0.1f;
                }
                if (timer > 3)
                {
                    InterruptEffect();
                    yield break;
                }
                yield return new WaitForSeconds(0.1f);// wait in case the agent will teleport
            }
            _tu.Agent.obstacleAvoidanceType = _agent_avoidance_rec;
            _avoidanceDisabled = false;
            DebugText("Unit arrive start pos!");
            // A random delay of up to 0.2 s staggers take-off between units.
            yield return new WaitForSeconds(Random.Range(0, 0.2f));
            WorkerThreadMgr.OnWorkerThreadStart(this);
            InterruptInstantly = false;
            _tu.PunSetTrigger("JumpSlash");
            // The agent is disabled so the transform can be moved freely along the arc.
            _tu.Agent.enabled = false;
            float gravity = 50;
            float hSpeed = 10;
            float hDis = GameUtility.HorizonOffset(_tu.AgentPosition, targetPos).magnitude;
            float vDis = _tu.AgentPosition.y - targetPos.y;
            Vector3 hDir = (GameUtility.HorizonOffset(targetPos, _tu.AgentPosition)).normalized;
            // Horizontal speed falls linearly from 10 to 0 over movetime, averaging 5, so it
            // covers exactly hDis. vSpeed is chosen so the unit is back at start height at
            // movetime. For hDis 5: movetime is 1 s, hAccelerate 10, vSpeed 25, and the apex is
            // 6.25 m up at 0.5 s.
            float movetime = 2 * hDis / hSpeed;
            float hAccelerate = hSpeed / movetime;
            float vSpeed = 0.5f * gravity * movetime;
            float vMilage = 0;
            var offset = Vector3.zero;
            // vMilage is the net drop and is negative while rising. Once the arc is back at start
            // height, horizontal motion has stopped, and the unit keeps falling straight down
            // until it has dropped vDis.
            while (vMilage < vDis)
            {
                float delta = Time.deltaTime;
                if (hSpeed > 0)
                {
                    hSpeed = Mathf.Max(hSpeed - hAccelerate * delta, 0);
                }
                offset = hDir * hSpeed * Time.deltaTime;
                vSpeed -= gravity * delta;
                offset.y = vSpeed * delta;
                vMilage += -offset.y;
                _tu.transform.position += offset;
                yield return null;
            }
            // If there is no NavMesh within 0.2 m of the target, FallIfNecessary takes over. If it
            // declines, the agent is re-enabled and warped to the target just as after a good
            // landing.
            bool checkFindNavMesh = NavMesh.SamplePosition(targetPos, out nmh, 0.2f, _tu.Agent.areaMask);
            float minDistance = checkFindNavMesh ? Vector3.Distance(targetPos, nmh.position) : float.PositiveInfinity;
            if (!checkFindNavMesh || minDistance >= 0.2f)
            {
                if (!_tu.FallIfNecessary())
                {
                    _tu.Agent.enabled = true;
                    _tu.Agent.Warp(targetPos);
                }
            }
            else
            {
                _tu.Agent.enabled = true;
                _tu.Agent.Warp(targetPos);
            }
            if (hitEffect != null)
            {
                GameObject go = Instantiate(hitEffect);
                go.transform.position = _tu.AgentPosition + Vector3.up * 0.05f;
                var iWeaponOwner = go.GetComponentInChildren<IWeaponOwner>();
                if (iWeaponOwner != null)
                {
                    iWeaponOwner.TU = _tu;
                }
                var iWeaponDamage = go.GetComponentInChildren<IWeaponDamage>();
                if (iWeaponDamage != null)
                {
                    // Hit damage is the unit's DefaultDamage scaled by the level's N_DamageTimes.
                    iWeaponDamage.Damage = _tu.DefaultDamage * data.N_DamageTimes;
                }
                var damage_collider = go.GetComponentInChildren<ColliderCauseDamage2Unit>();
                if (damage_collider != null)
                {
                    // Damage applies only to targets of the listed unit types that belong to a
                    // different troop.
                    damage_collider.CanCauseDamage += (source, target) =>
                    {
                        if (source == null || target == null)
                        {
                            return false;
                        }
                        return (target.TroopUnitType & (TroopUnit.TroopUnitTypeEnum.MELEE | TroopUnit.TroopUnitTypeEnum.HEAVY
                                    | TroopUnit.TroopUnitTypeEnum.RANGE | TroopUnit.TroopUnitTypeEnum.SIEGE
                                    | TroopUnit.TroopUnitTypeEnum.RANGEMELEE | TroopUnit.TroopUnitTypeEnum.CARRIER
                                    | TroopUnit.TroopUnitTypeEnum.BUILDING_UNIT)) != 0
                               && source.ParentTroop != target.ParentTroop;
                    };
                }
                // The effect is removed after 5 s.
                Destroy(go, 5);
            }
            // Back on the ground, the run can again be stopped instantly.
            InterruptInstantly = true;

            _tu.BattleMgr.ForceStartBattle();
            _tu.PunResetTrigger("JumpSlash");
            _tu.PunSetTrigger("Idle");
            _lastCoroutine = null;

            WorkerThreadMgr.OnWorkerThreadFinished(this);
        }
        #endregion

        public void DebugText(string debug_text)
        {
            if (EnableDebugging)
            {
                Debug.Log(debug_text);
            }
        }
    }
}
