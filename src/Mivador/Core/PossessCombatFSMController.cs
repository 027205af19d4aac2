/*
 * Runs a combat state machine for possess-type units, built like the battle controller. Awake
 * gathers the IFSMBehaviour<CombatStateType> components into ControllerStateDict by StateType.
 * Start and ResetController enter Idle, and SwitchState exits the old behaviour before entering
 * the new one. The class also tracks weapon cooldowns: a key in CombatCoolDownDict, made from the
 * unit instance id and the attack option, means that attack is still cooling down. AttackCoolDown
 * removes its key when its timer ends, and CheckAttackCoolDownComplete tests whether the key is
 * gone.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

namespace Mivador.Core
{
	public class PossessCombatFSMController : CurrentBaseT<PossessCombatFSMController>
	{
        public enum CombatStateType
        {
            Idle = 0,               // Idle
            MeelePrepare = 1,       // Meele prepare
            MeeleAttack = 2,        // Meele attack
            RangePrepare = 3,       // Range prepare
            RangeAttack = 4,        // Range attack
            Hit = 5,                // Hit
        }

        /// <summary>
        /// Key type for cooldowns. Default struct equality compares both fields, so the same unit
        /// with a different attack option is a separate key.
        /// </summary>
        public struct AttackID
        {
            public int InstanceID;
            public int AttackOption;
        }

        public IFSMBehaviour<CombatStateType> current_state_behaviour;
        public Dictionary<CombatStateType, IFSMBehaviour<CombatStateType>> ControllerStateDict;
        /// <summary>
        /// AttackCoolDown only removes keys; it never adds one. An attack counts as cooling down
        /// from whenever its key is inserted until its coroutine finishes.
        /// </summary>
        public Dictionary<AttackID, IEnumerator> CombatCoolDownDict = new Dictionary<AttackID, IEnumerator>();

        public CombatStateType CurrentState
        {
            get { return current_state_behaviour.StateType; }
        }
        public bool EnableDebuging;

        public void SwitchState(CombatStateType target_state_type)
        {
            if (current_state_behaviour != null)
            {
                current_state_behaviour.OnStateExit();
            }
            // An unregistered state leaves current_state_behaviour null after the old state has
            // exited, and CurrentState then throws.
            if (ControllerStateDict.TryGetValue(target_state_type, out current_state_behaviour))
            {
                current_state_behaviour.OnStateEnter();
            }
            else
            {
                Debug.LogError("Target Possess Combat State Illegal");
            }
        }

        public void ResetController()
        {
            SwitchState(CombatStateType.Idle);
        }

        public void FSMDebugLog(string debug_text)
        {
            if (EnableDebuging)
            {
                Debug.Log(debug_text);
            }
        }

        /// <summary>
        /// Always waits one frame before doing anything. A time of exactly 0 removes the key right
        /// after that frame. Otherwise deltaTime is subtracted once per frame until the counter
        /// reaches 0 or below; for example, 0.5 s at 60 fps takes about 30 frames. A negative time
        /// skips the loop and removes the key after the first frame.
        /// </summary>
        public IEnumerator AttackCoolDown(float cool_down_time, AttackID attack_id)
        {
            yield return null;
            if (cool_down_time == 0)
            {
                this.FSMDebugLog(string.Format("Battle unit{0} use No.{1} type attack, Skip Weapon Cooldown", attack_id.InstanceID, attack_id.AttackOption));
                this.CombatCoolDownDict.Remove(attack_id);
                yield break;
            }
            this.FSMDebugLog(string.Format("Battle unit{0} use No.{1} type attack, Start Weapon CoolDown", attack_id.InstanceID, attack_id.AttackOption));
            float count_down_timer = cool_down_time;
            while (count_down_timer > 0)
            {
                count_down_timer -= Time.deltaTime;
                yield return null;
            }
            this.FSMDebugLog(string.Format("Battle unit{0}'s No.{1} attack,Finish Weapon CoolDown", attack_id.InstanceID, attack_id.AttackOption));
            this.CombatCoolDownDict.Remove(attack_id);
        }

        /// <summary>
        /// The parameter order is option first, then instance id, which is the reverse of the
        /// AttackID field order. Returns true when no cooldown entry exists for that pair.
        /// </summary>
        public bool CheckAttackCoolDownComplete(int attack_option_number, int battle_instance_id)
        {
            AttackID under_check_id;
            under_check_id.InstanceID = battle_instance_id;
            under_check_id.AttackOption = attack_option_number;
            return !this.CombatCoolDownDict.ContainsKey(under_check_id);
        }

        private void Awake()
        {
            base.Awake();
            ControllerStateDict = new Dictionary<CombatStateType, IFSMBehaviour<CombatStateType>>();
            var state_behaviours = GetComponents<IFSMBehaviour<CombatStateType>>();
            if (state_behaviours.Length > 0)
            {
                for (int i = 0; i < state_behaviours.Length; i++)
                {
                    ControllerStateDict.Add(state_behaviours[i].StateType, state_behaviours[i]);
                }
            }
        }

        private void Start()
        {
            SwitchState(CombatStateType.Idle);
        }
    }
}
