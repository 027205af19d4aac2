/*
 * Sets up the ballista unit and shares its shots with other clients. At start, a unit whose
 * navigation agent has zero speed disables its parent troop, and it ignores every movement order
 * after that. The two targeting flags depend on whether the parent troop has an operator object
 * and operators. The battle component fires locally and then calls
 * PunBallista_CreateProjectile_OthersJustPlayAnimation, which sends an RPC to the other clients.
 * There each client plays the attack animation and spawns its own copy of the arrow.
 */
using Mivador;
using Photon.Pun;
using UnityEngine;
using LORVIRA;

namespace Mivador.Unit
{
    public partial class TroopUnitBallista : TroopUnitArtillery
    {
        /// <summary>
        /// Assigned by the battle component in its OnAwake. The RPC handler reads the arrow prefab
        /// and penetration count from it, so the link must exist before a remote shot arrives.
        /// </summary>
        [System.NonSerialized]
        public TroopUnitBattle_Ballista Battle_ballista;

        protected override void Start()
        {
            base.Start();
            // A unit whose agent speed is effectively zero cannot move, so after base setup its
            // whole troop is disabled.
            if (_agent != null && Mathf.Approximately(_agent.speed, 0) && ParentTroop != null)
            {
                ParentTroop.TroopEnabled = false;
            }
        }
        public override void SetDestination(Vector3 pos, bool useTroopOffset = true, bool useTroopAgentValue = true, bool instant_calpath = false)
        {
            // With zero speed, movement orders are dropped here. Nothing reaches the base class.
            if (_agent != null && Mathf.Approximately(_agent.speed, 0))
            {
                return;
            }
            // Whatever the caller passes for useTroopAgentValue and instant_calpath, the base call
            // gets true and false.
            base.SetDestination(pos, useTroopOffset, true, false);
        }




        protected override bool CanDamage(Transform damageSource)
        {
            return base.CanDamage(damageSource);
        }


        public override bool CanBeLockedAndAttackedByAllies
        {
            get
            {
                // True only when the troop has an operator object but reports no operators.
                return (null != this.ParentTroop && null != ParentTroop.TroopOperator && false == ParentTroop.HasOperators);
            }
        }
        public override bool CanBeDetected
        {
            get
            {
                return null == ParentTroop.TroopOperator;
            }
        }



        public void PunBallista_CreateProjectile_OthersJustPlayAnimation(Vector3 pos, Quaternion rotation, Vector3 velocity)
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                return;
            }
            // Only remote clients receive this. The sending client has already spawned its own
            // arrow.
            m_view.RPC("Internal_PunBallista_CreateProjectile_OthersJustPlayAnimation", RpcTarget.Others, new object[] { pos, rotation, velocity});
        }

        [PunRPC]
        public void Internal_PunBallista_CreateProjectile_OthersJustPlayAnimation(Vector3 pos, Quaternion rotation, Vector3 velocity)
        {
            _anim.SetTrigger("Attack");
            _anim.SetInteger("AttackIndex", 1);


            // The copy takes the sender's position, rotation and velocity, so it follows the same
            // flight. The unit ignores it, so it cannot hit its own launcher.
            GameObject projectile_cache = GameObject.Instantiate(Battle_ballista.PrefabArrow);
            projectile_cache.transform.position = pos;
            projectile_cache.transform.rotation = rotation;
            Rigidbody rigidbody = projectile_cache.GetComponent<Rigidbody>();
            rigidbody.velocity = velocity;
            var _arrow = projectile_cache.GetComponent<CrossBowArrow>();
            _arrow.Owner = this;
            _arrow.MaxPenetrationCount = Battle_ballista.MaxPenetrationCount;
            _arrow.IgnoreUnit(this);

        }
    }
}
