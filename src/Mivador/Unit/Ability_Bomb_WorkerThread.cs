/*
 * Per-unit bomb thrower registered with the battle manager as a custom attack. IsValid needs a
 * prefab, a live thrower and a target, either the candidate or else the first entry of
 * listTargets, no more than 1 unit above the thrower and within 5 units. CoAttack spawns the bomb
 * at the thrower's mass center, launches it on an arc toward that target and tags its Grenade with
 * the thrower's group.
 */
using UnityEngine;

namespace Mivador.Unit
{
    /// <summary>
    /// 炸弹技能工作线程
    /// </summary>
    public class Ability_Bomb_WorkerThread : MonoBehaviour, ITroopUnitBattleAttackCustom
    {
        [Header("炸弹预制体")]
        public GameObject PrefabBomb;

        void Awake()
        {
            TroopUnitBattleBase tub = GetComponent<TroopUnitBattleBase>();
            if (null != tub?.BattleMgr)
            {
                tub.BattleMgr.AddCustomBattleAttack(this);
            }
        }

        void OnDestroy()
        {
            TroopUnitBattleBase tub = GetComponent<TroopUnitBattleBase>();
            if (null != tub?.BattleMgr)
            {
                tub.BattleMgr.RemoveCustomBattleAttack(this);
            }
        }

        bool ITroopUnitBattleAttackCustom.IsValid(TroopUnit selfTU, TroopUnit targetCandidate, System.Collections.Generic.List<TroopUnit> listTargets)
        {
            if (null == PrefabBomb)
            {
                return false;
            }
            if (null == selfTU || !selfTU.IsUnitAlive)
            {
                return false;
            }
            // With no candidate the first listed target is used and must be alive; an explicit
            // candidate is not checked for being alive here.
            if (null == targetCandidate)
            {
                if (null == listTargets || listTargets.Count == 0 || null == listTargets[0] || !listTargets[0].IsUnitAlive)
                {
                    return false;
                }
            }

            TroopUnit target = null == targetCandidate ? listTargets[0] : targetCandidate;
            Vector3 t = GameUtility.HorizonOffset(selfTU.transform.position, target.transform.position);
            if (target.transform.position.y - selfTU.transform.position.y > 1)
            {
                return false;
            }

            // The squared length is compared, so 25 is a 5-unit radius: an offset of (3,0,4)
            // passes, while (4,0,4) at 32 fails.
            if (t.sqrMagnitude > 25)//直线距离（投掷炸弹发射点距离目标）足够近后，触发炸弹
            {
                return false;
            }

            return true;
        }

        System.Collections.IEnumerator ITroopUnitBattleAttackCustom.CoAttack(TroopUnit selfTU, TroopUnit targetCandidate, System.Collections.Generic.List<TroopUnit> listTargets)
        {
            TroopUnit target = null == targetCandidate ? listTargets[0] : targetCandidate;
            var bomb = GameObject.Instantiate(PrefabBomb);

            bomb.transform.position = selfTU.MassCenter;
            var rgd = bomb.GetComponent<Rigidbody>();
            Vector3 k = GameUtility.HorizonOffset(target.MassCenter, selfTU.MassCenter);
            Vector3 l = k.normalized;
            float distance = k.magnitude;
            float speedNorm = 5f;
            // For distance 5, time is 1 s, upward speed 9.8 and AirResistance 2.5. Gravity near
            // 9.8 brings the bomb back to launch height after 2·time, and that drag, taken as
            // constant horizontal deceleration, trims 10t of travel by 5t to land at the target
            // distance.
            float time = distance / speedNorm;  // 飞行时间
            float f = 9.8f * time;
            rgd.AddForce(l * speedNorm + Vector3.up * f, ForceMode.VelocityChange);

            var hor_air_resistance = rgd.GetComponent<HorizontalAirResistance>();
            if (hor_air_resistance != null)
            {
                hor_air_resistance.AirResistance = 0.5f * speedNorm / time;
            }

            var grenade = rgd.GetComponent<Grenade>();
            if (grenade != null)
            {
                grenade.GroupID = selfTU.GroupID;
            }
            yield return null;
        }
    }
}
