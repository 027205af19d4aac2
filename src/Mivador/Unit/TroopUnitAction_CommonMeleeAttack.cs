/*
 * Performs one melee swing. It picks a config entry by index, warns the target, triggers the
 * attack animation and waits until the damage moment. It applies damage only if the target is
 * still alive, in front of the attacker and within reach; otherwise it marks the attack failed and
 * returns the animator to Idle. The config list is also published into the unit's custom data
 * under "MeleeAttackCfg" when the component wakes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopUnitAction_CommonMeleeAttack : TroopUnitActionBase
    {
        public List<MeleeAttackCfg> ListCfgData = new List<MeleeAttackCfg>();
        protected override void OnRegisterCustomData(TroopUnit tu)
        {
            // Stores the list reference itself, so readers of the custom data see the same
            // entries.
            tu.itemInfo.DictCustom["MeleeAttackCfg"] = ListCfgData;
        }

        public override IEnumerator DoAction(bool isSubAction, object wParam, object lParam)
        {
            GameObject target = null;
            int index = 1;
            try
            {
                // wParam is expected as a four-item tuple (target, position, index, extra), the
                // shape the hold action sends; any other shape is swallowed by the catch, target
                // stays null, and the action ends.
                var tuple = ((GameObject target, Vector3 pos, int index, object)) wParam;
                target = tuple.Item1;
                index = tuple.Item3;
            }
            catch
            {

            }
            
            if (target == null)
            {
                yield break;
            }
            // Clamping keeps the index inside the list, e.g. index 5 with three configs becomes 2.
            index = Mathf.Clamp(index, 0, ListCfgData.Count - 1);
            var data = ListCfgData[index];

            BattleUtility.BattleMsg(target, "WILLUNDERATTACK", _troopUnit);


            _troopUnit.AgentResetPath();
            _troopUnit._anim.SetTrigger("Attack");
            // The animator index is one-based: config 0 plays AttackIndex 1.
            _troopUnit._anim.SetInteger("AttackIndex", index + 1);

            var targetTu = target.GetComponentInChildren<TroopUnit>();

            // The hit is resolved only after the config's delay, so the facing, life and range
            // checks use positions at that moment.
            yield return new WaitForSeconds(data.DamageEventTime);
            bool dotResult = false;
            if (null != targetTu)
            {
                // A positive dot product means the target lies in the attacker's front half-plane,
                // measured horizontally.
                dotResult = Vector3.Dot(GameUtility.HorizonOffset(targetTu.transform.position, _troopUnit.transform.position).normalized, _troopUnit.transform.forward) > 0;
            }
           
            if (dotResult && null != targetTu && targetTu.IsUnitAlive)
            {
                // Reach is measured centre to centre: radii 0.3 and 0.3 with Range 0.4 allow a
                // distance of up to 1.0.
                if ((_troopUnit.transform.position - targetTu.transform.position).magnitude <= (_troopUnit.Radius + targetTu.Radius + data.Range))
                {
                    BattleUtility.BattleMsg(targetTu.gameObject, "UNDERATTACK", _troopUnit);

                    // Damage is the unit's DefaultDamage scaled by the config multiplier, e.g. 10
                    // × 1.5 = 15.
                    targetTu.TakeDamage(_troopUnit.DefaultDamage * data.DamageTimes, _troopUnit.transform, DamageTypeEnum.NONE);
                }
                else
                {
                    _troopUnit.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK_FAIL;
                    _troopUnit._anim.SetTrigger("Idle");
                }
            }
            else
            {
                _troopUnit.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK_FAIL;
                _troopUnit._anim.SetTrigger("Idle");
            }
            yield return null;
        }
    }

    /// <summary>
    /// Per-attack timing, reach and damage multiplier; it is serializable so the list can be edited
    /// in the inspector.
    /// </summary>
    [System.Serializable]
    public class MeleeAttackCfg
    {
        /// <summary>
        /// 触发伤害事件
        /// </summary>
        public float DamageEventTime = 0.3f;
        /// <summary>
        /// 有效范围
        /// </summary>
        public float Range = 0.4f;
        /// <summary>
        /// 伤害倍数
        /// </summary>
        public float DamageTimes = 1;
    }
}
