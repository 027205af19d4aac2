/*
 * Runs on the thrown bottle. On its first contact with a Ground-layer collider, it heals the
 * thrower's team within HealRadius and then disappears. Only the owning client, or any
 * single-player game, simulates it. Other clients lose its rigidbodies and colliders in Awake and
 * only receive the impact effect through a Photon RPC. Data and GroupID are not serialized; the
 * worker fills them after instantiating the bottle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;

namespace Mivador.Unit
{
    public class AbilityHealthPackThrowingVersion_HealUnit : MonoBehaviour, IKnockDownInterface
    {
        public float KnockDownRatio { get; set; }

        /// <summary>
        /// Set by the worker after instantiation. DoDamage2Units does nothing while it is null.
        /// </summary>
        [NonSerialized]
        public AbilityHealthPackThrowingVersion.Data Data; //数据
        /// <summary>
        /// Group of the thrower. A unit is healed only when the team resolved from its group
        /// matches the team of this group.
        /// </summary>
        [NonSerialized]
        public int GroupID;

        /// <summary>
        /// Child effect object that is detached and shown at the impact point. When it is null, no
        /// effect is sent.
        /// </summary>
        public GameObject VisualEffect; //预制体（继承IUnitEffect的组件完成具体特效效果）         

        /// <summary>
        /// Latched true on the first ground hit, so later trigger contacts are ignored.
        /// </summary>
        private bool m_collider = false;
        [NonSerialized]
        private PhotonView m_view;
        private void Awake()
        {
            m_view = GetComponent<PhotonView>();
            // Non-owners destroy every rigidbody and collider under the bottle, so physics and
            // trigger contacts happen only on the owner.
            if (!IsMine())
            {
                var rigidbodies = GetComponentsInChildren<Rigidbody>(true);
                if(null != rigidbodies)
                {
                    foreach (var r in rigidbodies)
                    {
                        Destroy(r);
                    }
                }
                var cols = GetComponentsInChildren<Collider>(true);
                if(null != cols)
                {
                    foreach (var c in cols)
                    {
                        Destroy(c);
                    }
                }
            }
        }
        /// <summary>
        /// Single player always counts as owner, and so does a bottle without a PhotonView.
        /// Otherwise the view's ownership decides.
        /// </summary>
        private bool IsMine()
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                return true;
            }
            if (null == m_view) return true;

            return m_view.IsMine;
        }

        private void OnTriggerEnter(Collider other)
        {
            if (!IsMine())
            {
                return;
            }
            if (m_collider)
            {
                return;
            }
            // Only colliders on the Ground layer end the flight; contacts with any other layer are
            // ignored.
            if (other.gameObject.layer != LayerMask.NameToLayer("Ground"))
            {
                return;
            }
            m_collider = true;
            if (null != VisualEffect)
            {
                PunShowVisualEffect(transform.position);
            }
            
            DoDamage2Units();
            AudioMgr.CriPlay3DSound(this.gameObject, "Unit_Global", "Unit_Global_Healbottle_Hit");            
            // The bottle is hidden at once. Its destruction runs as a coroutine on the shared
            // CoroutineUtil, because a deactivated object can't run coroutines. After 2 real-time
            // seconds, the network manager destroys it.
            gameObject.SetActive(false);
            Singleton<CoroutineUtil>.shared.StartCoroutine(CoDestroyGameobjct(), EnumLifeTime.LIFETIME_SCENE);
        }
        private IEnumerator CoDestroyGameobjct()
        {            
            yield return new WaitForSecondsRealtime(2);

            if (null != this.gameObject)
            {
                Singleton<SWSNetworkManager>.shared.Destroy(this.gameObject);
            }
        }
        public void PunShowVisualEffect(Vector3 worldPos, RpcTarget target = RpcTarget.All)
        {
            if (!IsMine())
            {
                return;
            }
            // In single player, the effect is shown directly at the bottle's position. Otherwise
            // the RPC carries worldPos to the chosen targets, which is all clients by default.
            if(Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                PunRPCShowVisualEffect(transform.position);
                return;
            }
            if (null != m_view)
            {
                m_view.RPC("PunRPCShowVisualEffect", target, worldPos);
            }
        }
        [PunRPC]
        public void PunRPCShowVisualEffect(Vector3 worldPos)
        {
            // Hides the bottle on every receiver. It then detaches the effect so it stays visible,
            // resets its scale, lifts it 0.1 units, and removes it after 10 seconds.
            if(null != this.gameObject)
            {
                this.gameObject.SetActive(false);
            }
            if (null != VisualEffect)
            {
                VisualEffect.transform.position = worldPos;
                VisualEffect.transform.SetParent(null);
                VisualEffect.transform.localScale = Vector3.one;
                VisualEffect.transform.position += Vector3.up * 0.1f;
                VisualEffect.SetActive(true);
                Destroy(VisualEffect, 10);
            }
        }
        private void DoDamage2Units()
        {
            // Gathers colliders on the Reveal layer within HealRadius. One unit can own several
            // colliders, so list_lock limits each unit to a single heal.
            if (null == transform || Data == null) return;
            // 得到所有范围内unit ，
            var targets = Physics.OverlapSphere(transform.position, Data.HealRadius, LayerMask.GetMask("Reveal"));
            if (targets == null || targets.Length == 0) return;

            var list_lock = new HashSet<TroopUnit>();
            foreach (var col in targets)
            {
                var tu = col.GetComponentInParent<TroopUnit>();
                if (null == tu) continue;
                if (list_lock.Contains(tu)) continue;
                if (TroopTeamMgr.GetTeamByGroupID(tu.GroupID) != TroopTeamMgr.GetTeamByGroupID(this.GroupID)) continue;

                // The sphere can catch a collider whose unit root lies outside it, so the root's
                // distance is checked again. Example: with HealRadius 2.5, a unit root 3 units
                // away is skipped even if its collider reaches inside.
                if (Vector3.Magnitude(tu.transform.position - (transform.position)) > Data.HealRadius)
                {
                    continue;
                }

                // Each matching unit receives HP once per landing.
                tu.TakeHeal(Data.HP, false);                
                list_lock.Add(tu);
            }
        }
    }
}
