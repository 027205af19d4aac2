using UnityEngine;

namespace Mivador.Unit
{
    /// <summary>
    /// Yield instruction that keeps a coroutine waiting until the unit stands at the spot
    /// BattleUtility.DirectlyCloseToTarget picks near a unit or a fixed point, or until the timer,
    /// the unit or the target ends it.
    /// </summary>
    public class WaitForDirectlyCloseToTarget : CustomYieldInstruction
    {
        Vector3 _targetPos = Vector3.zero;
        TroopUnit _tuTriggering;
        TroopUnit _tuTarget;
        float _distance;
        float _rotationAngle;
        float _timeout;
        float _timer;
        bool _useTuTarget;
        float _agentSpeed;


        public WaitForDirectlyCloseToTarget(TroopUnit tuTriggering, TroopUnit tuTarget, float distance, float rotationAngle, float agentSpeed, float timeout = -1)
        {
            _tuTriggering = tuTriggering;
            _tuTarget = tuTarget;
            _distance = distance;
            _rotationAngle = rotationAngle;
            _timeout = timeout;
            _timer = 0;
            _useTuTarget = true;
            _agentSpeed = agentSpeed;
        }
        /// <summary>
        /// Chains to the unit constructor with a null target, then switches to the fixed position
        /// so the null is never checked.
        /// </summary>
        public WaitForDirectlyCloseToTarget(TroopUnit tuTriggering, Vector3 pos, float distance, float rotationAngle, float agentSpeed, float timeout = -1) : this(tuTriggering, null, distance, rotationAngle, agentSpeed,timeout)
        {
            _targetPos = pos;
            _useTuTarget = false;
        }

        public override bool keepWaiting => loop();
        private bool loop()
        {
            _timer += Time.deltaTime;
            // A negative timeout, such as the default of -1, means the wait has no time limit.
            if (_timeout >= 0 && _timer >= _timeout)
            {
                return false;
            }

            if (_tuTriggering == null || !_tuTriggering.IsUnitAlive)
            {
                return false;
            }


            var target = _targetPos;
            if (_useTuTarget)
            {
                if (_tuTarget == null || !_tuTarget.IsUnitAlive)
                {
                    return false;
                }
                target = _tuTarget.transform.position;
            }
            // The spot is recomputed every frame, so a moving target unit is followed.
            var finalPos = BattleUtility.DirectlyCloseToTarget(target, _distance, _rotationAngle, _tuTriggering.Agent);
            // Speed is reapplied each frame, overriding any change made elsewhere while waiting.
            _tuTriggering.Agent.speed = _agentSpeed;
            var triggered = _tuTriggering.transform.position;


            // Only x and z are compared, so a height difference never blocks arrival;
            // arrival counts once the unit is within the agent's stopping distance of the spot,
            // with 0.1 to spare (the default stopping distance is 0).
            var offsetXZ = new Vector2(triggered.x - finalPos.x, triggered.z - finalPos.z);
            if (offsetXZ.magnitude < _tuTriggering.Agent.stoppingDistance + 0.1f)
            {
                return false;
            }

            return true;
        }
    }
}
