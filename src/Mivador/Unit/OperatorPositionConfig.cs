/*
 * Holds siege-machine operator and escort layout settings, and hands the steering settings to the
 * troop once its TroopUnit belongs to one. Start finds the TroopUnit among its parents and checks
 * each frame until ParentTroop is set. It then gets or adds a TroopOperator and copies DeltaAngle
 * and AgentSpeedFalloffFactor onto it. It also gives the troop the
 * AbilityOperatorGetOffSiegeMachine ability when AbilityMgr can supply it, and then the coroutine
 * ends.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.AI;

using Object = System.Object;

namespace Mivador.Unit
{
    public class OperatorPositionConfig : MonoBehaviour
    {
        [Header("Only Config left side")]
        public Transform EscortStartPostion_Left;
        public Transform EscortEndPostion_Left;

        public List<Transform> ListPosition = new List<Transform>();

        [Header("护卫部队仅分列2侧")]
        public bool EscortOnlyLeftRightSide = true;
        [Header("当攻城器旋转角度大于此值时，护卫部队跟着调整其朝向")]
        public float DeltaAngle;
        [Header("操作员没有满员时， 攻城器移动速度衰减因子")]
        public float AgentSpeedFalloffFactor;

        private System.Collections.IEnumerator Start()
        {
            var selftu = this.GetComponentInParent<TroopUnit>();
            if (null == selftu)
            {
                // Without a TroopUnit above this object, nothing is configured.
                yield break;
            }

            while (true)
            {
                if (null != selftu.ParentTroop)
                {
                    var opt = selftu.ParentTroop.GetComponent<TroopOperator>();
                    if (null == opt)
                    {
                        opt = selftu.ParentTroop.gameObject.AddComponent<TroopOperator>();
                    }
                    if (null != opt)
                    {
                        opt.DeltaAngle = DeltaAngle;
                        opt.AgentSpeedFalloffFactor = AgentSpeedFalloffFactor;
                    }

                    if (null != AbilityMgr.current)
                    {
                        var getoffab = AbilityMgr.current.AbilityByName("AbilityOperatorGetOffSiegeMachine");
                        if (null != getoffab)
                        {
                            var d = new TroopData.TroopAbilityData();
                            d.Prefab = getoffab.gameObject;
                            selftu.ParentTroop.AddAbility(d, 0);
                        }
                    }

                    break;
                }

                // Waits one frame per check; if ParentTroop is never set, the coroutine keeps
                // polling for as long as the object lives.
                yield return null;
            }
        }
    }
}
