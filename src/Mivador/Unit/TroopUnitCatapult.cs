/*
 * Catapult unit whose detection and ally targeting depend on whether its troop has an operator,
 * and which mirrors firing, reloading and ammo selection to other clients. Each public Pun method
 * returns at once in single player and otherwise sends an RPC to the other clients, whose matching
 * Internal method replays the action on their TroopUnitBattle_Catapult.
 */
using Mivador.Weapon;
using Photon.Pun;
using UnityEngine;
using UnityEngine.AI;
 
namespace Mivador.Unit
{
    public class TroopUnitCatapult : TroopUnitArtillery
    {
        public TroopUnitBattle_Catapult Battle_Catapult;


        protected override bool CanDamage(Transform damageSource)
        {
            return base.CanDamage(damageSource);
        }



        public override bool CanBeLockedAndAttackedByAllies
        {
            get
            {
                // True only when the troop has an operator assigned yet reports no operators
                // present.
                if (null != ParentTroop && null != ParentTroop.TroopOperator &&
                    false == ParentTroop.HasOperators)
                    return true;
                return false;
            }
        }

        public override bool CanBeDetected
        {
            get
            {
                // A catapult with an operator is hidden from detection; one without is detectable.
                if (null != ParentTroop && null != ParentTroop.TroopOperator)
                    return false;
                return true;
            }
        }

        public void PunCatapultFireAttack_OthersPlayAnimation(Vector3 pos, Vector3 velocity, bool destroyFake,float damageRadius)
        {
            if (SWSNetworkManager.shared.IsSinglePlayer)
            {
                return;
            }
            // RpcTarget.Others excludes the sending client, so only remote copies run the Internal
            // method.
            m_view.RPC("Internal_PunCatapultFiretAttack_OthersPlayAnimation", RpcTarget.Others, pos, velocity,destroyFake, damageRadius);
        }

        [PunRPC]
        public void Internal_PunCatapultFiretAttack_OthersPlayAnimation(Vector3 pos, Vector3 velocity, bool destroyFake, float damageRadius)
        {
            GameObject g = Instantiate(Battle_Catapult.PrefabArrow);
            g.transform.position = pos;

            var damage = g.GetComponent<IWeaponDamage>();
            if (damage != null)
                damage.Damage = 0;

            var owner = g.GetComponent<IWeaponOwner>();
            // Setting TU attributes the replayed projectile to this catapult.
            if (owner != null)
                owner.TU = this;

            var DamageRadius = g.GetComponent<IWeaponDamageRadius>();
            if (DamageRadius != null)
                DamageRadius.DamageRadius = damageRadius;


            var arrow_rb = g.GetComponent<Rigidbody>();
            arrow_rb.velocity = velocity;
            arrow_rb.isKinematic = false;
            arrow_rb.useGravity = true;
            // The projectile is turned to point along its initial velocity.
            g.transform.rotation =
                Quaternion.LookRotation(arrow_rb.velocity,
                    Vector3.up);

            WindageSim wind = g.GetComponent<WindageSim>();
            if (wind != null)
            {
                // The catapult's windage is copied so the replayed flight uses the same wind
                // setting.
                wind.Windage = Battle_Catapult.Windage;
            }

            Battle_Catapult.ShouldDestroyFake(g, destroyFake);
        }

        public void PunCatapultFireReload_OthersPlayAnimation()
        {
            if (SWSNetworkManager.shared.IsSinglePlayer)
            {
                return;
            }
            m_view.RPC("Internal_PunCatapultFireReload_OthersPlayAnimation", RpcTarget.Others);
        }

        [PunRPC]
        public void Internal_PunCatapultFireReload_OthersPlayAnimation()
        {
            Battle_Catapult.Reload(false);
        }

        public void PunCatapult_SetAmmo(int index)
        {
            if (SWSNetworkManager.shared.IsSinglePlayer)
            {
                return;
            }
            m_view.RPC("Internal_PunCatapult_SetAmmo", RpcTarget.Others, index);
        }

        [PunRPC]
        public void Internal_PunCatapult_SetAmmo(int index)
        {
            // The index is applied as received, so sender and receivers must share the same ammo
            // ordering.
            Battle_Catapult.SetAmmo(index);
        }
    }
}
