/*
 * Per-unit bomb thrower registered with the battle manager as a custom building attack. IsValid
 * accepts a live thrower and a prefab, plus a non-null target no more than 1 unit above the
 * thrower and within 5 units. CoAttack spawns the bomb at the thrower's mass center and launches
 * it on an arc toward the target. It tags the bomb's GrenadeBuilding with the group and thrower,
 * then passes the launch data to the archer unit.
 */
using UnityEngine;

namespace Mivador.Unit
{
    /// <summary>
    /// 炸弹(建筑)技能工作线程
    /// </summary>
    public class Ability_BombV2_WorkerThread : MonoBehaviour, ITroopUnitBattleAttackCustom
    {
        [Header("炸弹预制体")]
        public GameObject PrefabBomb;

        void Awake()
        {
            TroopUnitBattleBase tub = GetComponent<TroopUnitBattleBase>();
            if (null != tub?.BattleMgr)
            {
                tub.BattleMgr.AddCustomBattleAttackBuilding(this);
            }
        }

        void OnDestroy()
        {
            TroopUnitBattleBase tub = GetComponent<TroopUnitBattleBase>();
            if (null != tub?.BattleMgr)
            {
                tub.BattleMgr.RemoveCustomBattleAttackBuilding(this);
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
            if (null == targetCandidate)
            {
                return false;
            }

            TroopUnit target = targetCandidate;
            Vector3 t = GameUtility.HorizonOffset(selfTU.transform.position, target.transform.position);
            if (target.transform.position.y - selfTU.transform.position.y > 1)
            {
                return false;
            }

            // The squared length is compared, so 25 is a 5-unit radius: an offset of (3,0,4) gives
            // 25 and passes, (4,0,4) gives 32 and fails.
            if (t.sqrMagnitude > 25)//直线距离（投掷炸弹发射点距离目标）足够近后，触发炸弹
            {
                return false;
            }

            return true;
        }

        System.Collections.IEnumerator ITroopUnitBattleAttackCustom.CoAttack(TroopUnit selfTU, TroopUnit targetCandidate, System.Collections.Generic.List<TroopUnit> listTargets)
        {
            if (null == targetCandidate || !targetCandidate.IsUnitAlive)
            {
                yield break;
            }

            var bomb = GameObject.Instantiate(PrefabBomb);

            bomb.transform.position = selfTU.MassCenter;
            var rgd = bomb.GetComponent<Rigidbody>();
            Vector3 m = GameUtility.HorizonOffset(targetCandidate.MassCenter, selfTU.MassCenter);
            Vector3 n = m.normalized;
            float distance = m.magnitude;
            float speedNorm = 5f;
            // For a target 10 units away, time is 2 s, upward speed 19.6 and AirResistance 1.25.
            // Gravity near 9.8 returns the bomb to launch height after 2·time, and that drag,
            // taken as constant horizontal deceleration, trims 10t of travel by 5t to the target
            // distance.
            float time = distance / speedNorm;  // 飞行时间
            float f = 9.8f * time;
            Vector3 f3Dir = n * speedNorm + Vector3.up * f;
            rgd.AddForce(f3Dir, ForceMode.VelocityChange);

            var hor_air_resistance = rgd.GetComponent<HorizontalAirResistance>();
            float currentAirResistance = 0.0f;
            if (hor_air_resistance != null)
            {
                currentAirResistance = 0.5f * speedNorm / time;
                hor_air_resistance.AirResistance = currentAirResistance;
            }

            // The drag value stays 0 when the bomb has no HorizontalAirResistance, and it is
            // passed to the archer unit below along with the same launch point and velocity.
            var grenade_building = rgd.GetComponent<GrenadeBuilding>();
            if (grenade_building != null)
            {
                grenade_building.GroupID = selfTU.GroupID;
                grenade_building.selfTU = selfTU;
            }

            (selfTU as TroopUnitArcher).PunArcher_Ability_BombV2_OthersJustPlayAnimation(selfTU.MassCenter, f3Dir, currentAirResistance);
            yield return null;
        }
    }
}
