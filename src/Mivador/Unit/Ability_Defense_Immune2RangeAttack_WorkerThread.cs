/*
 * Applies a timed effect to one troop unit. While the effect runs, the unit's reveal trigger is
 * switched off, its agent speed is slowed and it cannot be knocked down. TakeEffect restarts the
 * effect by stopping any running coroutine and starting a new one. _orgKnockDown carries the
 * unit's original knock-down flag across restarts until the final cleanup restores it.
 */
using System.Collections;
using UnityEngine;

namespace Mivador.Unit
{
    public class Ability_Defense_Immune2RangeAttack_WorkerThread : MonoBehaviour
    {
        protected TroopUnit _tu;

        private Coroutine _last;

        private bool? _orgKnockDown;

        void Awake()
        {
            _tu = GetComponent<TroopUnit>();
        }

        public void TakeEffect(Ability_Defense_Immune2RangeAttack.Data data)
        {
            // Nothing starts for a missing or dead unit, and any running effect keeps going.
            if (_tu == null) return;

            if (!_tu.IsUnitAlive) return;

            // A restart stops the old coroutine before its cleanup runs. The original knock-down
            // value is kept in _orgKnockDown so the new coroutine restores it.
            if (_last != null)
            {
                StopCoroutine(_last);
            }

            _last = StartCoroutine(CoTakeEffect(data));
        }

        IEnumerator CoTakeEffect(Ability_Defense_Immune2RangeAttack.Data data)
        {
            var reveal = _tu.GetComponentInChildren<TroopUnitRevealBase>();
            if (reveal == null)
            {
                // A unit without a reveal component gets no effect at all, not even the slowdown.
                yield break;
            }

            reveal.EnableTrigger(false);

            float orgAgentSpeed = _tu.AgentSpeed.Org;
            // The factor is clamped to 0..1: with Org 4 and slowdown 0.3 the speed is 2.8, and
            // with slowdown 1.5 it is 0.
            _tu.Agent.speed = orgAgentSpeed * Mathf.Clamp01(1.0f - data.N_MoveSpeedSlowDown);

            // Only the first coroutine after a cleanup reads the live flag; a restart reuses the
            // stored one so it does not capture the false it set itself.
            var orgKnockDown = _orgKnockDown ?? _tu.IsSupportKnockDown;
            _orgKnockDown = orgKnockDown;
            _tu.IsSupportKnockDown = false;

            float timer = 0;
            while (timer < data.S_EffectDuration)
            {
                // The speed is reapplied every frame, so other writes to the agent speed during
                // the effect are overwritten.
                _tu.Agent.speed = orgAgentSpeed * Mathf.Clamp01(1.0f - data.N_MoveSpeedSlowDown);

                timer += Time.deltaTime;
                yield return null;
            }

            reveal.EnableTrigger(true);
            // The speed is restored from the current AgentSpeed.Value, not from the Org value used
            // for the slowdown.
            _tu.Agent.speed = _tu.AgentSpeed.Value;
            _tu.IsSupportKnockDown = orgKnockDown;
            _orgKnockDown = null;

            _last = null;
        }
    }
}
