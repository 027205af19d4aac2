/*
 * Thrown axe built on Phy.OnCollisionDrop. The trigger path sorts each contact in turn. Ground or
 * background ends the flight. A dead unit is passed through. A building ends the flight. An allied
 * unit is passed through with no effect. An enemy gets the shield reaction if it holds a shield,
 * then damage on the authoritative client, possess feedback, and the end of the flight. The shield
 * reaction pushes with the launch velocity times mass, and may knock the target back.
 */
using Mivador.Unit;
using LORVIRA;
using UnityEngine;
namespace Mivador.Weapon
{
    public class WeaponThrowingAxe : Phy.OnCollisionDrop, IWeaponProperty
    {
        public Mivador.Unit.TroopUnit TU {get;set;}
        public float Damage {get;set;}
        public float KnockBackDistance {get;set;}
        public float KnockBackDuration{get;set;}
 
        /// <summary>
        /// Launch velocity captured in Start. The shield reaction uses it, not the velocity at
        /// impact.
        /// </summary>
        private Vector3 _orgVelocity = Vector3.zero;
        
        void Awake()
        {
            // When no DropObject is assigned, the root collider becomes a trigger and a drop
            // source is taken from the children. Any exception is swallowed, so a missing Collider
            // leaves DropObject unset.
            try
            {   
                if (null == DropObject)
                {
                    this.GetComponent<Collider>().isTrigger = true;
                    DropObject = this.GetComponentInChildren<Mivador.Unit.TroopUnitDropItemsAfterDeath>();
                }
            }
            catch
            {

            }
        }

        protected override void Start()
        {
            // Read before base.Start so the recorded velocity is the one set at spawn.
            _orgVelocity = this.GetComponent<Rigidbody>().velocity;
            base.Start();
        }
   
        
        /// <summary>
        /// Runs only on the client in charge of the owner's view. A shield is recognised either by
        /// an ItemInfo carrying the "Shield" property or by the troop's UnitID being "Shield", and
        /// a TroopUnit must exist. The impulse is launch velocity times mass; for example (0, 0,
        /// 10) with mass 2 gives (0, 0, 20). Knockback needs both the distance and the duration to
        /// be positive.
        /// </summary>
        protected override void AfterCollision(Collision collision)
        {
            if(TU.InChargeOfThisView)
            {
                var itemInfo = collision.gameObject.GetComponent<Mivador.Unit.ItemInfo>();
                var tgtTU = collision.gameObject.GetComponentInParent<Mivador.Unit.TroopUnit>();
                var isItemShield = (itemInfo != null) && itemInfo.ContainProperty("Shield");
                var isTroopUnitShield = false;
                
                if( null != tgtTU )
                {
                    isTroopUnitShield = (tgtTU.itemInfo.UnitID == "Shield");
                }

                if ((isItemShield || isTroopUnitShield) && tgtTU != null)
                {
                    var shield = tgtTU as Mivador.Unit.TroopUnitShield;

                    if(shield!=null)
                        shield.PunShield_DropShield(_orgVelocity * this.GetComponent<Rigidbody>().mass);
                    // 使士兵持有盾牌時可能被彈開
                    if (this.KnockBackDistance > 0 && this.KnockBackDuration > 0)
                    {
                        tgtTU.PunKnockBack(GameUtility.HorizonOffset(tgtTU.transform.position,  this.transform.position).normalized, this.KnockBackDistance, this.KnockBackDuration, true);
                    }
                }
            }
        }
        /// <summary>
        /// 命中盾牌
        /// </summary>
        protected void HitShiled(GameObject go)
        {
            if(TU.InChargeOfThisView)
            {
                var itemInfo = go.GetComponent<Mivador.Unit.ItemInfo>();
                var tgtTU = go.GetComponentInParent<Mivador.Unit.TroopUnit>();
                var isItemShield = itemInfo != null && itemInfo.ContainProperty("Shield");
                var isTroopUnitShield = false;
                
                if( null != tgtTU )
                {
                    isTroopUnitShield = tgtTU.itemInfo.UnitID == "Shield";
                }
   
                if ((isItemShield || isTroopUnitShield) && tgtTU != null)
                {
                    var shield = tgtTU as Mivador.Unit.TroopUnitShield;

                    if(shield!=null)
                        shield.PunShield_DropShield(_orgVelocity * this.GetComponent<Rigidbody>().mass);
                    // 使士兵持有盾牌時可能被彈開
                    if (this.KnockBackDistance > 0 && this.KnockBackDuration > 0)
                    {
                        tgtTU.PunKnockBack(GameUtility.HorizonOffset(tgtTU.transform.position,  this.transform.position).normalized, this.KnockBackDistance, this.KnockBackDuration, true);
                    }
                }
            }
        }

        protected void OnTriggerEnter(Collider other)
        {
            // The unit is looked up through parents, so hitting any child collider counts as
            // hitting the unit.
            var tu = other.GetComponentInParent<Mivador.Unit.TroopUnit>();
            
            // 撞到落地
            if(tu == null)
            {
                // The hit object's layer bit is tested against the combined mask of Ground and
                // BackGround; for example, layer 8 gives 1 << 8 = 256. Trigger colliders on those
                // layers do not stop the axe.
                if (((1 << other.gameObject.layer) & LayerMask.GetMask("Ground", "BackGround")) != 0
                        && other.isTrigger == false)
                    DoThingsAndDestroySelf();
                return;
            }
            // 被擋到
            if(!tu.IsUnitAlive) 
                return;
            if(tu.IsBuilding)
            {
                DoThingsAndDestroySelf();
                return;
            }

            //撞到自己或同隊兵
            var assistChange = false;
            // Allies are every group in the owner's team. If that lookup returns null, only the
            // owner's own group counts.
            var allyGroupIDs = TroopTeamMgr.GetAllGroupsInTeam(TroopTeamMgr.GetTeamByGroupID(TU.GroupID));
            if (allyGroupIDs == null)
            {
                if (tu.GroupID == TU.GroupID)
                    assistChange = true;
            }else
            {
                if (allyGroupIDs.Contains(tu.GroupID))
                    assistChange = true;
            }
                
            var hasShield = false;
            // Any ItemInfo in the unit's children with the "Shield" property marks the unit as
            // shielded.
            var itemInfos = tu.GetComponentsInChildren<Mivador.Unit.ItemInfo>();
            if(itemInfos!=null){
                foreach(var item in itemInfos){
                    if(item.ContainProperty("Shield")){
                        hasShield = true;
                        break;
                    }
                }
            }
            // 持有盾牌的部隊阻擋連動相關設定
            if(assistChange){
                // For allies the method returns before any damage or destroy call, so the axe
                // passes through friendly units.
                return;
            }
            
            if(hasShield && !assistChange){
                HitShiled(tu.gameObject);
            }
             
            // Damage runs only on the authoritative client. The impulse is the axe's current
            // velocity times its mass.
            if (this.TU.InChargeOfThisView)
            {
                var rb = this.GetComponent<Rigidbody>();
                // 標記傷害
                tu.TakeDamage(this.Damage, (null == this.TU) ? this.transform : this.TU.transform,  rb.velocity * rb.mass,DamageTypeEnum.NONE);
                // When a possessed unit throws, the target flashes white. The crosshair shows hit
                // or kill feedback depending on whether the target is still alive after this
                // damage.
                if(this.TU != null && this.TU.IsPossess){
                    if(tu.TroopUnitColor != null){
                        tu.TroopUnitColor.Tint2White(PossessController.PossessAttackColorTintDuration);
                    }
                    if(tu.IsUnitAlive)
                        CurrentBaseT<UI_BattleUI_CrosshairController>.current.HitDamageFeedBack();
                    else
                        CurrentBaseT<UI_BattleUI_CrosshairController>.current.KillDamageFeedBack();
                }
            }
            // Reached on every client for an enemy hit, so the axe is removed everywhere, not only
            // where damage was applied.
            DoThingsAndDestroySelf();
        }

        /// <summary>
        /// Drops the carried item first if ShouldDrop allows it, then destroys, so the drop happens
        /// before the objects are removed.
        /// </summary>
        protected void DoThingsAndDestroySelf()
        {
            if (this.ShouldDrop())
                this.Drop();
            
            this.DestroyGameObjects();
        }
    }
}
