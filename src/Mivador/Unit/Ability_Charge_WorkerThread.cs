/*
 * Runs one unit's part of a charge. It pauses the unit's battle component, steers its NavMeshAgent
 * toward a live target or a fallback point, and speeds it up inside sprint range. Inside attack
 * range it disables the agent and moves the transform directly while timers deal damage and spawn
 * a slash effect, then puts the unit back on the navmesh. Progress is reported to WorkerThreadMgr
 * through AddWorkerThread, OnWorkerThreadStart and OnWorkerThreadFinished. Death and
 * InterruptEffect also report finish, so the manager's list can empty.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    public class Ability_Charge_WorkerThread : MonoBehaviour, ITroopAbilityWorkerThread
    {
        [SerializeField]
        private bool EnableDebugging = false;

        [System.NonSerialized]
        public TroopAbilityBase Ability;

        public ITroopAbilityWorkerThreadMgr WorkerThreadMgr { get; set; }
        public bool InterruptInstantly { get; set; }
        public bool Interruptable => true;

        private TroopUnit _tu;

        private Coroutine _lastCoroutine;

        /// <summary>
        /// Requires a TroopUnit on the same object. Its death event reports this worker finished,
        /// so a dying unit cannot keep the manager waiting.
        /// </summary>
        private void Awake()
        {
            _tu = GetComponent<TroopUnit>();

            _tu.OnUnitDeath += (x) =>
            {
                if (null != WorkerThreadMgr)
                {
                    WorkerThreadMgr.OnWorkerThreadFinished(this);
                }
            };
        }

        GameObject m_visualEffectRace;
        /// <summary>
        /// Ignored for dead units or units without a path-finding reference. A running charge is
        /// stopped first; if that left the agent disabled mid-jump, the agent is re-enabled and
        /// warped to the current transform so the new run can path from there.
        /// </summary>
        public void TakeEffect(TroopUnit target, Vector3 pos, Ability_Charge.Data data)
        {
            if (null == _tu || !_tu.IsUnitAlive)
            {
                return;
            }
            if (null == _tu.UnitPathFindingRef)
            {
                return;
            }

            if (null != _lastCoroutine)
            {
                StopCoroutine(_lastCoroutine);
                if (null != _tu.Agent && !_tu.Agent.enabled)
                {
                    _tu.Agent.enabled = true;
                    _tu.Agent.Warp(transform.position);
                }
            }
            _lastCoroutine = StartCoroutine(CoTakeEffect(target, pos, data));
        }

        /// <summary>
        /// Removes the sprint effect, stops the coroutine and reports finish, which removes this
        /// worker from the manager's list. WorkerThreadMgr must therefore be set. The agent, its
        /// speed and the battle pause are restored here only when the unit's
        /// m_bPatchRestartBattleAfterAbilityInterruption flag is set.
        /// </summary>
        public void InterruptEffect()
        {
            if (null != m_visualEffectRace)
            {
                Destroy(m_visualEffectRace);
                m_visualEffectRace = null;
            }

            if (null != _lastCoroutine)
            {
                StopCoroutine(_lastCoroutine);
            }

            WorkerThreadMgr.OnWorkerThreadFinished(this);
            if (null != _tu && null != _tu.Agent && _tu.m_bPatchRestartBattleAfterAbilityInterruption)
            {
                _tu.Agent.enabled = true;
                _tu.Agent.speed = _tu.AgentSpeed.Value;
                _tu.Agent.Warp(transform.position);
                var battle = GetComponentInChildren<TroopUnitBattleBase>();
                if (null != battle)
                {
                    battle.PauseBattle = false;
                }
            }
        }

        private IEnumerator CoTakeEffect(TroopUnit target, Vector3 pos, Ability_Charge.Data data)
        {
            // A unit without a battle component never starts the charge.
            var battle = GetComponentInChildren<TroopUnitBattleBase>();
            if (null == battle)
            {
                yield break;
            }
            battle.PauseBattle = true;
            // A falling unit is given exactly one frame before the charge continues.
            if (null != _tu && _tu.IsFalling)
            {
                yield return null;
            }
            if (!_tu.IsUnitAlive)
            {
                yield break;
            }

            bool showVisualEffect = false;
            // Registration comes after the early exits, so those exits never enter the manager's
            // list.
            WorkerThreadMgr.AddWorkerThread(this);

            // Each pass aims at the target's live position, repaths, waits for the path and then
            // 0.1 seconds, so the distances are checked about every 0.1 seconds while the unit is
            // alive.
            while (null != _tu && _tu.IsUnitAlive)
            {
                if (null != target && target.IsUnitAlive)
                {
                    pos = target.AgentPosition;
                }
                _tu.Agent.SetDestination(pos);
                while (_tu.Agent.pathPending)
                {
                    DebugText("Path Still Pending");
                    yield return null;
                }
                DebugText("Path Pending Complete");

                yield return new WaitForSeconds(0.1f);
                // Despite its name this is the full 3D distance, height included. The next line
                // measures the height gap alone.
                float HorizontalDistance = Vector3.Distance(_tu.AgentPosition, pos);
                float VerticalDistance = Mathf.Abs(_tu.AgentPosition.y - pos.y);


                // Inside sprint range the manager is asked to start the cooldown on every pass.
                // The start-stage effect is shown once, tracked by showVisualEffect, and the
                // sprint effect is created once as a child of the unit.
                if (_tu.Agent.remainingDistance <= data.S_Distance_Race && HorizontalDistance <= data.S_Distance_Race)
                {
                    // start animation
                    WorkerThreadMgr.OnWorkerThreadStart(this);

                    if (!showVisualEffect && null != Ability)
                    {
                        showVisualEffect = true;
                        Ability.ShowActiveSkillStartStageVisualEffect(_tu);
                    }

                    if (null == m_visualEffectRace && null != data.PrefabVisualEffectRace)
                    {
                        m_visualEffectRace = Instantiate(data.PrefabVisualEffectRace, _tu.transform);
                    }

                }

                // The speed-up additionally needs the height gap to be within the agent's height
                // and the unit not to be crossing navmeshes. For example, an agent speed of 4 with
                // a ratio of 1.5 gives 6.
                if (_tu.Agent.remainingDistance <= data.S_Distance_Race && HorizontalDistance <= data.S_Distance_Race && VerticalDistance <= _tu.Agent.height && !_tu.UnitPathFindingRef.MoveAcrossNavMeshesStatus)
                {
                    // speed up
                    DebugText("Enter Race Distance");
                    _tu.Agent.speed = _tu.AgentSpeed.Value * data.MoveSpeedRatio;
                }
                // The approach ends only when both the path and the direct distance are inside
                // attack range under the same height and navmesh conditions.
                if (_tu.Agent.remainingDistance <= data.Distance_Attack && HorizontalDistance <= data.Distance_Attack &&VerticalDistance <= _tu.Agent.height && !_tu.UnitPathFindingRef.MoveAcrossNavMeshesStatus)
                {
                    // start attack
                    DebugText("Attack Distance");
                    break;
                }
            }

            if (null != m_visualEffectRace)
            {
                Destroy(m_visualEffectRace);
                m_visualEffectRace = null;
            }

            // A unit that died during the approach goes through the interrupt path instead of
            // attacking.
            if (null == _tu || !_tu.IsUnitAlive)
            {
                InterruptInstantly = true;
                InterruptEffect();
                yield break;
            }
            InterruptInstantly = false;
            _tu.PunSetTrigger("Charge", Photon.Pun.RpcTarget.All);

            float duration = data.AttackJumpDuration;
            var easeTotalAnimation = new LORVIRA.LORVIRAEase();
            // The overall animation wait is 0.75 of TotalAnimDuration, so 1.10 gives 0.825
            // seconds.
            easeTotalAnimation.StartEasing(data.TotalAnimDuration * 0.75f);

            var ease = new LORVIRA.LORVIRAEase();
            // Timer callback set to AttackTime. If both units are alive it deals DefaultDamage ×
            // N_DamageTimes, and the knockdown ratio is multiplied only for this hit and restored
            // right after.
            ease.OnFinish += () =>
            {
                if (null != target && target.IsUnitAlive && null != _tu && _tu.IsUnitAlive)
                {
                    var save = _tu.KnockDownRatio;
                    _tu.KnockDownRatio *= data.KnockDownRatioTimes;
                    target.TakeDamage(_tu.DefaultDamage * data.N_DamageTimes, _tu.transform);
                    _tu.KnockDownRatio = save;
                }
            };
            ease.StartEasing(data.AttackTime);

            var ease2 = new LORVIRA.LORVIRAEase();
            // A second timer creates the slash effect under the unit at VisualEffectCreateTime and
            // destroys it after VisualEffectDuration.
            ease2.OnFinish += () =>
            {
                if (null != data.PrefabVisualEffect)
                {
                    // instantiate effect
                    var go = Instantiate(data.PrefabVisualEffect);
                    go.transform.SetParent(transform);
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                    go.transform.localRotation = Quaternion.identity;
                    Destroy(go, data.VisualEffectDuration);
                }
            };
            ease2.StartEasing(data.VisualEffectCreateTime);

            // The agent is disabled so the transform can be moved directly. The unit lerps from
            // its start toward the live target position over the duration, for example halfway
            // after 0.55 of 1.10 seconds. Lerp clamps at the end point, and the loop stops if the
            // unit dies.
            if (duration > 0)
            {
                // turn off nav mesh agent
                _tu.Agent.enabled = false;
                _tu.transform.rotation = _tu.Agent.transform.rotation;

                var posStart = _tu.transform.position;
                float timer = 0;
                while (timer <= duration)
                {
                    if (null != target && target.IsUnitAlive)
                    {
                        pos = target.AgentPosition;
                    }
                    timer += Time.deltaTime;
                    _tu.transform.position = Vector3.Lerp(posStart, pos, timer / duration);

                    yield return null;
                    if (null == _tu || !_tu.IsUnitAlive)
                        break;
                }
            }

            // Waits for the animation timer, but no longer than TotalAnimDuration seconds.
            float safeCounter = 0.0f;
            while (!easeTotalAnimation.IsFinished)
            {
                safeCounter += Time.deltaTime;
                if (safeCounter > data.TotalAnimDuration) break;
                yield return null;
            }

            // recover nav mesh agent to target pos
            InterruptInstantly = true;
            // If a navmesh point lies within 0.2 of the landing spot, the agent is re-enabled and
            // warped there. Otherwise FallIfNecessary is tried, and when it returns false the unit
            // is warped back onto the agent anyway.
            bool barricadeAttackOver = false;
            {
                if (NavMesh.SamplePosition(pos, out NavMeshHit navMeshHit, 0.2f, _tu.Agent.areaMask))
                {
                    var dis = Vector3.Distance(pos, navMeshHit.position);
                    if (dis < 0.2f)
                    {
                        _tu.Agent.enabled = true;
                        _tu.Agent.Warp(pos);
                        barricadeAttackOver = true;
                    }
                }
            }
            if (!barricadeAttackOver && !_tu.FallIfNecessary())
            {
                _tu.Agent.enabled = true;
                _tu.Agent.Warp(pos);
            }

            // Finish is reported before the normal speed is restored and the battle is unpaused.
            WorkerThreadMgr.OnWorkerThreadFinished(this);
            _tu.Agent.speed = _tu.AgentSpeed.Value;
            battle.PauseBattle = false;
        }

        /// <summary>
        /// Logs only when EnableDebugging is set in the inspector.
        /// </summary>
        public void DebugText(string debug_text)
        {
            if (EnableDebugging)
            {
                Debug.Log(debug_text);
            }
        }

    }
}
