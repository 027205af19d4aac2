/*
 * Per-unit worker that performs one axe throw. TakeEffect reports finished at once when the unit
 * has no axes left. Otherwise a coroutine registers with WorkerThreadMgr and stops the unit's
 * battle and movement. It then throws the axe after a 0.1 second ease and turns the unit toward
 * the target for up to 2 seconds. After a further second, it restarts battle and reports finished.
 * InterruptEffect stops that coroutine. It restarts battle only if the throw was cut off after
 * battle was stopped and the unit's patch flag allows it.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopAbilityThrowingAxe_WorkerThread : MonoBehaviour, ITroopAbilityWorkerThread
    {
        [NonSerialized]
        public TroopAbilityBase Ability;

        Coroutine m_lastCoroutine;

        /// <summary>
        /// True between stopping battle and restarting it, so InterruptEffect knows battle was
        /// stopped.
        /// </summary>
        bool m_NeedRestartBattle;

        public bool Interruptable => true;
        public bool InterruptInstantly => true;

        public ITroopAbilityWorkerThreadMgr WorkerThreadMgr { get; set; }

        public void InterruptEffect()
        {
            if (m_lastCoroutine != null)
            {
                StopCoroutine(m_lastCoroutine);
                m_lastCoroutine = null;
            }

            var unit = GetComponent<TroopUnit>();
            if ((null != unit) && unit.IsUnitAlive && m_NeedRestartBattle && unit.m_bPatchRestartBattleAfterAbilityInterruption)
            {
                unit.BattleMgr.ForceStartBattle();
            }
        }

        public void TakeEffect(Vector3 targetPos)
        {
            // A unit that is not a TroopUnitThrowingAxe passes this check and still runs the
            // coroutine.
            var unit = GetComponent<TroopUnit>() as TroopUnitThrowingAxe;
            if (unit != null &&
                unit.AxeCount <= 0)
            {
                WorkerThreadMgr.OnWorkerThreadFinished(this);

                return;
            }

            m_lastCoroutine = StartCoroutine(CoTakeEffect(targetPos));
        }

        private IEnumerator CoTakeEffect(Vector3 targetPos)
        {
            WorkerThreadMgr.AddWorkerThread(this);
            WorkerThreadMgr.OnWorkerThreadStart(this);

            TroopUnit tu = GetComponent<TroopUnit>();
            // Stops battle and halts the agent so the unit stands still for the throw.
            tu.BattleMgr.StopBattle(true);
            tu.Agent.velocity = Vector3.zero;
            tu.Agent.isStopped = true;
            tu.Agent.ResetPath();

            m_NeedRestartBattle = true;

            float timeout = 2f;
            Ability?.ShowActiveSkillStartStageVisualEffect(tu);

            var e = new LORVIRA.LORVIRAEase();
            var dir = (targetPos - tu.transform.position).normalized;
            tu.AddProperty("ThrowingAxe", dir);
            // ThrowAxe and the agent restart run when the 0.1 second linear ease ends,
            // independently of the turning loop below.
            e.OnFinish += delegate
            {
                ((tu as TroopUnitThrowingAxe))?.ThrowAxe();
                tu.Agent.isStopped = false;
            };
            e.StartEasing((0.1f), LORVIRA.LORVIRAEase.EaseType.linear, null);

            // The turning loop ends when the facing dot product reaches 0.99 (within about 8
            // degrees), when 2 seconds have elapsed, or when the unit dies. The target's height is
            // matched to the unit's on each frame.
            while (timeout > 0 && tu.IsUnitAlive)
            {
                targetPos.y = tu.transform.position.y;
                dir = (targetPos - tu.transform.position).normalized;
                BattleUtility.FaceTarget(tu.gameObject, targetPos, 2400f);
                if (Vector3.Dot(dir, tu.transform.forward) >=
                    0.99f)
                {
                    break;
                }

                timeout -= Time.deltaTime;
                yield return null;
            }

            // A fixed one-second wait before battle restarts.
            yield return new WaitForSeconds(1f);

            tu.BattleMgr.ForceStartBattle();

            m_NeedRestartBattle = false;

            // Cleared so that a later interrupt does not try to stop a finished coroutine.
            m_lastCoroutine = null;
            WorkerThreadMgr.OnWorkerThreadFinished(this);
            yield return null;
        }
    }
}
