/*
 * A tent building unit that plays hit and death animations when struck. It never moves or gets
 * knocked back and always counts as at its destination. On death it detaches its death body and
 * marks its tent function dead. It also sends a unit entry to the other clients by RPC, where the
 * tent function's Enter runs and any exception is swallowed.
 */
using Mivador.Unit;
using Photon.Pun;
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopUnitBuildingTent : TroopUnitBuilding
    {
        public GameObject DeathBody;
        protected override void OnAwake()
        {
            base.OnAwake();
            // IsUnitAlive is read when the hit arrives, so the killing hit plays Death and sets
            // IsDead instead of Hit.
            OnUnitHitEvent += () =>
            {
                if (IsUnitAlive)
                {
                    _anim.SetTrigger("Hit");
                }
                else
                {
                    _anim.SetTrigger("Death");
                    _anim.SetBool("IsDead", true);
                }
            };
        }

        /// <summary>
        /// The indicator is toggled only when a selected sprite exists; deselecting also clears the
        /// unit highlight.
        /// </summary>
        public override bool Selected { get { return _selected; } set { _selected = value; if (_SpriteSelected != null) { _SpriteSelectedIndicator.Show(_selected); _SpriteSelected.SetActive(_selected); } if (!value) { GameUtility.HighlighUnit(this, false); } } }
        public override bool IsCaptain => false;
        /// <summary>
        /// Uses the mass-centre transform when one is set; otherwise falls back to the tent's own
        /// position.
        /// </summary>
        public override Vector3 MassCenter
        {
            get
            {
                if (TransformMassCenter != null)
                {
                    return TransformMassCenter.position;
                }
                return transform.position;
            }
        }
        public override bool IsWithinTroopDestination(float distanceTolerance)
        {
            return true;
        }

        public override void SetDestination(Vector3 pos, bool useTroopOffset = true, bool useTroopAgentValue = true, bool instant_calpath = false)
        {
            return;
        }

        public override void OnKnockBack(Vector3 dir, float distance, float duration, bool changeRotation, bool playAnimation)
        {

        }

        /// <summary>
        /// Example: lossyScale.x of 2 and BuildingRadius of 1.5 give a radius of 3.
        /// </summary>
        public override float Radius => transform.lossyScale.x * BuildingRadius;

        protected override bool CanDamage(Transform damageSource) => true;

        protected override void OnBuildingDeath()
        {
            if (DeathBody != null)
            {
                DeathBody.SetActive(true);
                // Detaching to the scene root keeps the death body from being destroyed along with
                // the tent.
                DeathBody.transform.SetParent(null);
            }
            var buildingFunction = GetComponent<TroopUnitBuildingFunction_Tent>();
            if (buildingFunction != null)
                buildingFunction.IsDead = true;
        }

        /// <summary>
        /// Sent only by the client in charge of the view, and only in multiplayer, to Others, so
        /// the sender does not enter twice.
        /// </summary>
        public void PunOthersUnitEnterTent(float duration)
        {
            if (!InChargeOfThisView)
            {
                return;
            }
            if (!Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                m_view.RPC("Internal_PunOthersUnitEnterTent", RpcTarget.Others, duration);
            }
        }


        [PunRPC]
        public void Internal_PunOthersUnitEnterTent(float duration)
        {
            // Does nothing if the tent function is missing; any exception from Enter is caught and
            // dropped.
            var buildingFunction = GetComponent<TroopUnitBuildingFunction_Tent>();
            if (null == buildingFunction)
            {
                return;
            }
            try
            {
                buildingFunction.Enter();
            }
            catch
            {

            }
        }
    }
}
