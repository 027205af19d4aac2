/*
 * Drives one unit through a health-pack throw. It registers with the ability's worker manager,
 * halts the unit's battle and movement, and turns the unit toward the target. It then spawns a
 * networked bottle and launches it with a computed velocity. Start, finish and death are reported
 * to WorkerThreadMgr, which starts the cooldown on start and drops the worker when it finishes.
 * The ability sets Ability, WorkerThreadMgr and Data before calling TakeEffect.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Mivador.Unit
{
    public class AbilityHealthPackThrowingVersion_WorkerThread : MonoBehaviour, ITroopAbilityWorkerThread
    {
        [NonSerialized]
        public TroopAbilityBase Ability;

        [HideInInspector]
        public AbilityHealthPackThrowingVersion.Data Data;

        public ITroopAbilityWorkerThreadMgr WorkerThreadMgr { get; set; }

        /// <summary>
        /// Set true during the coroutine's setup and false before its first wait. While it is
        /// false, InterruptEffect doesn't stop the throw and only reports the worker finished.
        /// </summary>
        public bool InterruptInstantly { get;set; }
        public bool Interruptable => true;        

        private TroopUnit _tu;
        private TroopUnitBattleBase m_battle;
        Coroutine effect_coroutine;

        private void Awake()
        {
            _tu = GetComponent<TroopUnit>();
            // The unit must carry a TroopUnit with a BattleMgr. If the battle component is missing
            // here, CoTakeEffect looks it up again.
            m_battle = _tu.BattleMgr.GetComponentInChildren<TroopUnitBattleBase>(true);
            // A dying unit reports itself finished, so the manager's list drops it.
            _tu.OnUnitDeath += (v) =>
            {
                if(WorkerThreadMgr != null)
                {
                    WorkerThreadMgr.OnWorkerThreadFinished(this);
                }
            };
        }

        /// <summary>
        /// Dead or missing units are ignored. A new call stops any throw still running and starts
        /// over.
        /// </summary>
        public void TakeEffect(Vector3 targetPos)
        {            
            if (_tu == null || !_tu.IsUnitAlive)
            {
                return;
            }
            if (effect_coroutine != null)
            {
                StopCoroutine(effect_coroutine);
            }
            effect_coroutine = StartCoroutine(CoTakeEffect(targetPos));
        }
        public void InterruptEffect()
        {
            if (InterruptInstantly)
            {
                if (effect_coroutine != null)
                {
                    StopCoroutine(effect_coroutine);
                    effect_coroutine = null;
                }

                // Units flagged for restart get their agent and battle resumed here, since the
                // stopped coroutine won't do it.
                if (_tu != null && _tu.m_bPatchRestartBattleAfterAbilityInterruption)
                {
                    _tu.AgentIsStopped = false;
                    _tu.BattleMgr.ForceStartBattle();
                }
            }
            WorkerThreadMgr.OnWorkerThreadFinished(this);
        }
        IEnumerator CoTakeEffect(Vector3 targetPos)
        {
            InterruptInstantly = true;
            // Without a battle component, the throw is dropped before registering, so the manager
            // never sees it.
            if (m_battle == null)
            {
                m_battle = _tu.BattleMgr.GetComponentInChildren<TroopUnitBattleBase>(true);
                if (m_battle == null) { yield break; }
            }
            WorkerThreadMgr.AddWorkerThread(this);
            // Battle is stopped and the path cleared so the unit stands still while it turns and
            // throws.
            _tu.BattleMgr.StopBattle(true);
            _tu.Agent.ResetPath();
            _tu.Agent.isStopped = true;

            if(null != Ability)
            {
                Ability.ShowActiveSkillStartStageVisualEffect(_tu);
            }

            InterruptInstantly = false;
            // Waits for the facing coroutine, called with 1f, before reporting start, which is
            // what starts the cooldown.
            yield return StartCoroutine(BattleUtility.CoFaceTargetBeforeTriggeringAbility(_tu, targetPos, 1f));
            WorkerThreadMgr.OnWorkerThreadStart(this);
            // The bottle spawns 0.3 units above the unit's mass centre. beta scales the returned
            // direction and v0 is the upward speed. VelocityChange applies both as an instant
            // velocity, whatever the mass.
            var pos = _tu.MassCenter + Vector3.up * 0.3f;
            var bottle = Singleton<SWSNetworkManager>.shared.InstantiateGameObject(Data.PrefabHealthPack, pos, Quaternion.identity, 0);
            bottle.transform.position = pos;
            var rigidbody = bottle.GetComponent<Rigidbody>();
            var dirInfo = AbilityMolotov_WorkerThread.CalculateSpeed(targetPos, pos);
            var beta = dirInfo.Item1;
            var v0 = dirInfo.Item2;
            var direc = dirInfo.Item3;
            rigidbody.AddForce(direc * beta + Vector3.up * v0, ForceMode.VelocityChange);

            // Heal settings and the thrower's group go to the bottle's heal unit so it can pick
            // allies when it lands.
            var unit = bottle.GetComponentInChildren<AbilityHealthPackThrowingVersion_HealUnit>(true);
            if(null != unit)
            {
                unit.Data = Data;
                unit.GroupID = _tu.GroupID;
            }

            // After 0.3 seconds, the unit moves and fights again and reports finished, while the
            // bottle flies on by itself.
            yield return new WaitForSeconds(0.3f);
            _tu.Agent.isStopped = false;
            _tu.BattleMgr.ForceStartBattle();
            WorkerThreadMgr.OnWorkerThreadFinished(this);
            effect_coroutine = null;
        }
    }
}
