/*
 * Runs on a thrown grenade. On the owning client, the grenade's first contact with the Ground
 * layer shows the explosion effect across the network, damages units in a sphere and removes the
 * object after a delay. Other clients strip its rigidbodies and colliders in Awake, so contact and
 * damage happen on the owner only. The spawning worker fills in Data and GroupID before the
 * grenade lands.
 */
using System.Collections;
using Mivador.Unit;
using Mivador.Weapon;
using Photon.Pun;
using UnityEngine;
using System.Collections.Generic;

namespace Mivador.Unit
{
    public class AbilityGrenade_ColliderCauseDamage2Unit : MonoBehaviour, IKnockDownInterface, IWeaponOwner
    {
        /// <summary>
        /// 击倒值
        /// </summary>
        public float KnockDownRatio { get; set; }
        
        /// <summary>
        /// Set by the thrower after spawning. DoDamage2Units does nothing while it is null.
        /// </summary>
        [System.NonSerialized]
        public AbilityGrenade.Data Data;
        /// <summary>
        /// Group of the throwing unit, used to tell enemies from allies.
        /// </summary>
        [System.NonSerialized]
        public int GroupID;
        public GameObject VisualEffect;
        /// <summary>
        /// Latches on the first ground hit so the grenade explodes only once.
        /// </summary>
        bool m_collider = false;
        [System.NonSerialized]
        PhotonView m_view;

        /// <summary>
        /// 接口Tu
        /// </summary>
        public TroopUnit TU { get; set; }

        void Awake()
        {
            m_view = GetComponent<PhotonView>();
            if (!IsMine())
            {
                // Non-owners keep only the visuals. Without colliders, OnTriggerEnter cannot fire
                // on their copy.
                var rigidbodies = GetComponentsInChildren<Rigidbody>(true);
                if (rigidbodies != null)
                {
                    foreach (var rb in rigidbodies)
                    {
                        GameObject.Destroy(rb);
                    }
                }

                var colliders = GetComponentsInChildren<Collider>(true);
                if (colliders != null)
                {
                    foreach (var col in colliders)
                    {
                        GameObject.Destroy(col);
                    }
                }
            }
        }

        bool IsMine()
        {
            // Single player, or an object without a PhotonView, counts as owned.
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer || null == m_view) return true;
            return m_view.IsMine;
        }

        void OnTriggerEnter(Collider other)
        {
            if (!IsMine())
                return;

            if (m_collider) return;
            
            // Only the Ground layer detonates it, so touching units or other objects does nothing.
            if (other.gameObject.layer != LayerMask.NameToLayer("Ground")) return;

            m_collider = true;
            if (null != VisualEffect)
            {
                PunShowVisualEffect(transform.position);
            }
            DoDamage2Units();
            AudioMgr.CriPlay3DSound(gameObject, "Unit_Global", "Unit_Global_Grenade_Hit");
            // Hidden at once. An inactive object cannot run its own coroutines, so the delayed
            // destroy runs on the shared CoroutineUtil.
            gameObject.SetActive(false);

            Singleton<CoroutineUtil>.shared.StartCoroutine(CoDestroyGameobjct());
        }

        IEnumerator CoDestroyGameobjct()
        {
            // A realtime wait, so the two-second delay ignores time scale.
            yield return new WaitForSecondsRealtime(2);
            // Unity's null check also catches an object destroyed during the wait.
            if (null != gameObject)
            {
                Singleton<SWSNetworkManager>.shared.Destroy(gameObject);
            }
        }

        /// <summary>
        /// Punrpc显示炸开地面的视效
        /// </summary>
        public void PunShowVisualEffect(Vector3 worldPos, RpcTarget target = RpcTarget.All)
        {
            if (!IsMine()) return;
            // In single player the effect runs directly. Otherwise an RPC goes to target, which
            // defaults to All and so includes this client.
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                PunRPCShowVisualEffect(transform.position);
            }
            else
            {
                if (null != m_view)
                {
                    m_view.RPC("PunRPCShowVisualEffect", target, worldPos);
                }
            }
        }

        [PunRPC]
        public void PunRPCShowVisualEffect(Vector3 worldPos)
        {
            // Hides the grenade body on every receiver, not only on the owner.
            if (null != gameObject)
            {
                gameObject.SetActive(false);
            }
            if (null != VisualEffect)
            {
                VisualEffect.transform.position = worldPos;
                // Detaching lets the effect outlive the hidden grenade, and its scale is reset
                // because it no longer inherits the parent's. It is destroyed after 10 seconds.
                VisualEffect.transform.SetParent(null);
                VisualEffect.transform.localScale = Vector3.one;
                VisualEffect.transform.position += Vector3.up * 0.1f; // 上移防止与地面 clip
                VisualEffect.SetActive(true);
                Object.Destroy(VisualEffect, 10f);
            }
        }

        void DoDamage2Units()
        {
            if (null == transform || Data == null) return;
            // Candidates are colliders on the Reveal layer within the outer radius of the impact
            // point.
            var cols = Physics.OverlapSphere(transform.position, Data.OuterDamageRadius, LayerMask.GetMask("Reveal"));
            if (cols == null || cols.Length == 0) return;
            // Ensures a unit with several colliders is damaged only once.
            HashSet<TroopUnit> damaged = new HashSet<TroopUnit>();
            var damageAllies = Data.TeammateDamage; // 是否相互攻击
            foreach (var c in cols)
            {
                var tu = c.GetComponentInParent<TroopUnit>();
                if (null == tu || damaged.Contains(tu))
                    continue;
                // Allies are skipped unless TeammateDamage is on, and teams are compared by group
                // ID through TroopTeamMgr.
                if(damageAllies || TroopTeamMgr.GetTeamByGroupID(tu.GroupID) != TroopTeamMgr.GetTeamByGroupID(GroupID)) 
                {
                    var dir = tu.transform.position - transform.position;
                    // Distance is measured to the unit's transform, not to its collider. With
                    // CenterDamageRadius 1, a unit 1.5 m away takes OuterDamage.
                    var damage = dir.magnitude <= Data.CenterDamageRadius? Data.CenterDamage: Data.OuterDamage;
                    KnockDownRatio = Data.KnockDownRatio;
                    // The push is the direction plus a lift, times 3: a unit level with the impact
                    // along +x gets (3, 4.5, 0). The damage source is the thrower when TU is set,
                    // otherwise the grenade.
                    tu.TakeDamage(damage, null == TU ? transform : TU.transform, (dir.normalized + Vector3.up * 1.5f) * 3, DamageTypeEnum.SHOT);
                    damaged.Add(tu);
                }
            }
        }
    }
}
