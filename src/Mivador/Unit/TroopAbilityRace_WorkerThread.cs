/*
 * Component that applies a timed speed boost to the object it sits on. On a TroopUnit, it raises
 * the speed ratio and agent speed by a fraction; on a Troop, it adds a flat amount to the troop
 * agent's speed. Each kind runs as one coroutine. Retriggering stops the running coroutine and
 * subtracts what it had added before starting again, so boosts restart instead of stacking.
 * ClearBuff undoes only the troop boost.
 */
using System.Collections;
using System.Collections.Generic;
using LORVIRA;
using UnityEngine;
using UnityEngine.AI;
using Photon.Pun;

namespace Mivador.Unit
{
    public class TroopAbilityRace_WorkerThread : MonoBehaviour, IAbilityBuff
    {
        private Coroutine co_effect_on_unit;
        private Coroutine co_effect_on_troop;
        private TroopUnit effect_unit;
        private Troop effect_troop;
        /// <summary>
        /// Fraction currently added to the unit; 0 when no unit boost is active.
        /// </summary>
        private float rec_percent;
        /// <summary>
        /// Flat speed currently added to the troop agent; 0 when no troop boost is active.
        /// </summary>
        private float rec_value;
        private TroopAbilityRace.Data m_data;
        public void TakeEffectOnUnit(float effectDuration, float effectValue, TroopAbilityRace.Data data)
        {
            m_data = data;
            if (this.co_effect_on_unit != null)
            {
                base.StopCoroutine(this.co_effect_on_unit);
                this.co_effect_on_unit = null;
                // Reverses what CoEffectOnUnit applied: both the agent speed percentage and
                // UnitDeltaSpeedRatio lose the recorded fraction.
                UpdateSpeedOnUnit(this.effect_unit, -rec_percent);
                if (this.effect_unit != null)
                {
                    this.effect_unit.UnitDeltaSpeedRatio -= rec_percent;
                }
                rec_percent = 0;
            }
            this.co_effect_on_unit = base.StartCoroutine(CoEffectOnUnit(effectDuration, effectValue));
        }
        public void TakeEffectOnTroop(float effectDuration, float effectValue)
        {
            if (this.co_effect_on_troop != null)
            {
                base.StopCoroutine(this.co_effect_on_troop);
                this.co_effect_on_troop = null;
                UpdateSpeedOnTroop(this.effect_troop, -rec_value);
                rec_value = 0;
            }
            this.co_effect_on_troop = base.StartCoroutine(CoEffectOnTroop(effectDuration, effectValue));
        }
        public void ClearBuff()
        {
            if (this.co_effect_on_troop != null)
            {
                base.StopCoroutine(co_effect_on_troop);
                this.co_effect_on_troop = null;
                UpdateSpeedOnTroop(this.effect_troop, -rec_value);
                rec_value = 0;
            }
        }
        protected void UpdateSpeedOnUnit(TroopUnit tu, float percent)
        {
            if(tu != null)
            {
                tu.UpdateAgentSpeedByPercent(percent);
            }
        }
        protected void UpdateSpeedOnTroop(Troop t, float cal_value)
        {
            if(t != null && t.Agent != null)
            {
                // The change is additive, so the exact amount must be subtracted later; callers
                // keep it in rec_value.
                t.Agent.speed = t.Agent.speed + cal_value;
            }
        }
        protected IEnumerator CoEffectOnUnit(float effectDuration, float effectValue)
        {
            if(null == effect_unit)
            {
                effect_unit = this.GetComponent<TroopUnit>();
            }
            if(null == effect_unit)
            {
                this.co_effect_on_unit = null;
                yield break;
            }
            // Recorded before being applied so that a restart or the timed end can subtract the
            // same amount.
            rec_percent = effectValue;
            effect_unit.UnitDeltaSpeedRatio += effectValue;
            UpdateSpeedOnUnit(effect_unit, rec_percent);
            if(this.m_data != null && null != this.m_data.PrefabVisualEffect)
            {
                // The status call goes to all clients through a Photon RPC, only when the level
                // data has a visual effect prefab.
                effect_unit.PunRaceStatus(effectDuration, RpcTarget.All);
            }
            yield return new WaitForSeconds(effectDuration);
            UpdateSpeedOnUnit(effect_unit, -rec_percent);
            effect_unit.UnitDeltaSpeedRatio -= effectValue;
            rec_percent = 0;
            this.co_effect_on_unit = null;
        }
        protected IEnumerator CoEffectOnTroop(float effectDuration, float effectValue)
        {
            if(null == effect_troop)
            {
                effect_troop = this.GetComponent<Troop>();
            }
            if(null == effect_troop)
            {
                this.co_effect_on_unit = null;
                yield break;
            }
            if(effect_troop.CaptainUnit != null) {
                // Example: a captain original speed of 4 and an effectValue of 0.3 add 1.2 to the
                // troop agent. Without a captain, rec_value keeps its previous value, which is 0
                // after any earlier end or restart.
                rec_value = effect_troop.CaptainUnit.AgentSpeed.Org * effectValue;
            }
            UpdateSpeedOnTroop(effect_troop, rec_value);
            yield return new WaitForSeconds(effectDuration);
            UpdateSpeedOnTroop(effect_troop, -rec_value);
            rec_value = 0;
            this.co_effect_on_troop = null;
            this.co_effect_on_unit = null;
        }
    }
}
