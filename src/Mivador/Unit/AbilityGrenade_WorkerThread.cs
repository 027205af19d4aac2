/*
 * Takes one unit through a grenade throw as a coroutine: it stops fighting and moving, turns to
 * the target, spawns and launches the grenade, and resumes after a short pause. It calls its
 * WorkerThreadMgr at three points: registering once set-up succeeds, signalling the throw, and
 * reporting finished on completion, on interruption or on the unit's death. Ability,
 * WorkerThreadMgr and Data must be set before TakeEffect.
 */
using System.Collections;
using Mivador.Unit;
using Mivador.Weapon;
using Photon.Pun;
using UnityEngine;

namespace Mivador.Unit
{
public class AbilityGrenade_WorkerThread : MonoBehaviour, ITroopAbilityWorkerThread
{
    [HideInInspector]
    public AbilityGrenade.Data Data;
    [System.NonSerialized]
    public TroopAbilityBase Ability;

    ITroopAbilityWorkerThreadMgr _workerThreadMgr;
    TroopUnit _tu;
    TroopUnitBattleBase m_battle;

    public ITroopAbilityWorkerThreadMgr WorkerThreadMgr
    {
        get { return _workerThreadMgr; }
        set { _workerThreadMgr = value; }
    }

    void Awake()
    {
        _tu = GetComponent<TroopUnit>();
        // Needs a TroopUnit on the same object. If the battle component is missing here,
        // CoTakeEffect searches for it again.
        m_battle = _tu.BattleMgr.GetComponentInChildren<TroopUnitBattleBase>(true);
        // Death counts as finishing, so the manager does not keep waiting on a dead unit's worker.
        _tu.OnUnitDeath += (v) => { if (WorkerThreadMgr != null) { WorkerThreadMgr.OnWorkerThreadFinished(this); } };
    }

    Coroutine effect_coroutine;

    public void TakeEffect(Vector3 targetPos)
    {
        if (_tu == null ||!_tu.IsUnitAlive)
        {
            return; // 单位死亡，不工作
        }

        // A new target replaces any throw still in progress.
        if (effect_coroutine != null) StopCoroutine(effect_coroutine);
        
        effect_coroutine = StartCoroutine(CoTakeEffect(targetPos));
    }

    public void InterruptEffect()
    {
        // Only the set-up phase before turning is stopped. Once InterruptInstantly turns false the
        // throw carries on, yet the manager is still told the worker finished.
        if (InterruptInstantly)
        {
            if (effect_coroutine != null)
            {
                StopCoroutine(effect_coroutine);
                effect_coroutine = null;
            }

            if (_tu != null && _tu.m_bPatchRestartBattleAfterAbilityInterruption)
            {
                _tu.AgentIsStopped = false;
                _tu.BattleMgr.ForceStartBattle();
            }
        }

        _workerThreadMgr.OnWorkerThreadFinished(this);
    }

    public bool InterruptInstantly { get; set; }
    public bool Interruptable => true;

    IEnumerator CoTakeEffect(Vector3 targetPos)
    {
        InterruptInstantly = true;

        if (m_battle == null)
        {
            m_battle = _tu.BattleMgr.GetComponentInChildren<TroopUnitBattleBase>(true);
            if (m_battle == null)
            {
                yield break;
            }
        }

        // Registers only after a battle component is found. Without one the coroutine ends and
        // never calls the manager.
        _workerThreadMgr.AddWorkerThread(this);

        _tu.BattleMgr.StopBattle(true);
        _tu.Agent.ResetPath();
        _tu.Agent.isStopped = true; // 停止移动，禁用导航

        if (null != Ability)
        {
            Ability.ShowActiveSkillStartStageVisualEffect(_tu);
        }

        InterruptInstantly = false;
        yield return StartCoroutine(BattleUtility.CoFaceTargetBeforeTriggeringAbility(_tu, targetPos, 1));
        // The cooldown starts only now, after turning.
        _workerThreadMgr.OnWorkerThreadStart(this);
        // 创建实例
        GameObject grenade = Singleton<SWSNetworkManager>.shared.InstantiateGameObject(Data.PrefabGrenade, _tu.MassCenter, Quaternion.identity);
        grenade.transform.position = _tu.MassCenter;
        var tuOwner = grenade.GetComponentInChildren<IWeaponOwner>();
        if(tuOwner != null)
            tuOwner.TU = _tu; 
        var rig = grenade.GetComponent<Rigidbody>();
        // The Molotov helper computes the launch from the start and target points, and
        // VelocityChange applies it instantly, regardless of mass.
        var (speed, height, tdir) = AbilityMolotov_WorkerThread.CalculateSpeed(targetPos, _tu.MassCenter);
        rig.AddForce(tdir * speed+Vector3.up*height, ForceMode.VelocityChange);

        var c = grenade.GetComponentInChildren<AbilityGrenade_ColliderCauseDamage2Unit>(true);
        if (c != null)
        {
            // The damage component needs Data and the thrower's GroupID before the grenade lands.
            c.Data = Data;
            c.GroupID = _tu.GroupID;
        }
        // A short pause after the throw before the unit moves and fights again.
        yield return new WaitForSeconds(0.3f);
        _tu.Agent.isStopped = false;
        _tu.BattleMgr.ForceStartBattle();

        _workerThreadMgr.OnWorkerThreadFinished(this);
        effect_coroutine = null;
    }
}
}
