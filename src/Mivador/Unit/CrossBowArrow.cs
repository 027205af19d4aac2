/*
 * Drives one crossbow bolt from launch to removal. Physics contacts with the Ground layer and
 * trigger contacts with units are handled separately. Unit hits deal the owner's damage, knock
 * units back and spend the penetration count, while each shield is knocked loose once. When the
 * count runs out, a bump-type unit is hit or the ground is first reached, ArrowBumping switches
 * the bolt to falling physics and destroys DamagePart, which ends all further hits. FixedUpdate
 * then waits for the fallen rigidbody to sleep before removing the script and the object.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    public class CrossBowArrow : MonoBehaviour
    {
        // the damage belongs to crossbow unit
        public bool EnableDebugging;
        /// <summary>
        /// Seconds until the bolt is destroyed whatever it hits; Awake schedules this on spawn, so
        /// changing the field afterwards has no effect.
        /// </summary>
        public float AutoDestroy = 10;
        [HideInInspector]
        public TroopUnit Owner;
        public GameObject DamagePart;
        public TrailRenderer ArrowTrail;
        public TerrainDetailInteractionMono TerrainInteraction;

        [Header("敌人死亡后的附加速度")]
        public float EnemyVelocityAfterDeath = 5;
        /// <summary>
        /// Units this bolt has already damaged or been told to skip; a unit whose several colliders
        /// enter the trigger is hit only once.
        /// </summary>
        private readonly HashSet<TroopUnit> rec_units = new HashSet<TroopUnit>();

        /// <summary>
        /// Shields already knocked loose by this bolt, so each shield costs penetration only once.
        /// </summary>
        private List<ItemInfo> rec_drop_items = new List<ItemInfo>();

        [Header("箭矢可伤害但不可穿透类型")]
        public TroopUnit.TroopUnitTypeEnum StopPenetrateOnType;
        [Header("箭矢无效类型")]
        public TroopUnit.TroopUnitTypeEnum BumpOnType;

        [HideInInspector]
        public int MaxPenetrationCount = int.MaxValue;

        [HideInInspector]
        public bool TeammateDamage { get; set; }

        [Header("反弹强度")] public float BumpImpulseMultiply = 2f; //击中敌方单位后的反弹强度

        [SerializeField]
        private ParticleSystem unitHitPrefab;
        [SerializeField]
        private ParticleSystem groundHitPrefab;
        
        private Rigidbody rb_arrow = null;
        private Collider arrow_collider = null;
        private void Awake()
        {
            DebugText($"{GetInstanceID()} Crossbow arrow spawn!");
            this.rb_arrow = GetComponent<Rigidbody>();
            arrow_collider = GetComponent<Collider>();

            AudioMgr.CriPlay3DSound(this.gameObject, "Unit_NC", "Unit_NC_Atk_P3");

            Destroy(gameObject, this.AutoDestroy);
        }

        private void FixedUpdate()
        {
            // useGravity is only switched on by ArrowBumping, so this waits for a bolt that has
            // already fallen to come to rest.
            if (null != rb_arrow && rb_arrow.useGravity 
                                 && rb_arrow.IsSleeping() )
            {
                arrow_collider.isTrigger = true;
                // Removing the component first stops every further collision and trigger callback
                // while the object lingers for five more seconds.
                Destroy(this);
                Destroy(this.gameObject, 5f);
            }
        }

        private void OnCollisionEnter(Collision collision)
        {
            if (collision.gameObject.layer == LayerMask.NameToLayer("Ground"))
            {
                //第一次进入Ground，生成特效
                if (rb_arrow.useGravity == false)
                {
                    if (groundHitPrefab)
                    {
                        // The first contact point anchors the ground effect, which faces back
                        // along the flight direction.
                        ContactPoint contact = collision.GetContact(0);
                        Instantiate(groundHitPrefab, contact.point, Quaternion.LookRotation(-this.transform.forward));
                    }

                    DebugText($"{GetInstanceID()} first time hit Ground");
                    ArrowBumping();
                }
                else
                {
                    ArrowBumping(false);
                }
            }

        
        }

        private void OnTriggerEnter(Collider other)
        {
            // ArrowBumping destroys DamagePart, after which Unity treats the reference as null, so
            // a fallen bolt ignores units.
            if (DamagePart == null)
                return;

            // Looking up the parent lets a hit on any child collider resolve to the unit itself.
            TroopUnit hit_unit = other.GetComponentInParent<TroopUnit>();
            
            if (hit_unit == null || hit_unit.IsUnitAlive == false || hit_unit == Owner)
                return;


            if ((hit_unit.TroopUnitType & BumpOnType) != 0)
            {
                DebugText($"{GetInstanceID()} hit bump target");
                ArrowBumping();
                return;
            }
            //sameside repeat ignore
            if (rec_units.Contains(hit_unit))
                return;


            // Only the view in charge applies team filtering and damage; other views still run the
            // penetration counting and effects below, so the bolt stops and falls the same way on
            // every client.
            if (Owner.InChargeOfThisView)
            {
                //同阵营不伤害
                if (TroopTeamMgr.GetTeamByGroupID(hit_unit.GroupID) ==
                    TroopTeamMgr.GetTeamByGroupID(Owner.GroupID) && !TeammateDamage)
                    return;
            }


            ItemInfo item = other.GetComponent<ItemInfo>();
            // Example: with MaxPenetrationCount 1, the shield takes it to 0, ArrowBumping(false)
            // drops the bolt, and the check below returns before the carrier is damaged.
            if (item != null && item != null && item.ContainProperty("Shield") && !rec_drop_items.Contains(item))
            {
                if (Owner.InChargeOfThisView)
                {
                    DebugText($"{GetInstanceID()} hit Shield, ShieldID {item.GetInstanceID()}, Unit:{hit_unit.gameObject.name} UnitID:{hit_unit.GetInstanceID()}");
                    rec_drop_items.Add(item);
                    // The drop event is given the bolt's momentum, its velocity times its mass.
                    hit_unit.OnCommonEvent?.Invoke( "Drop", "Shield",rb_arrow.velocity * GetComponent<Rigidbody>().mass);
                    if (hit_unit.SupportKnockDown())
                    {
                        // The push runs along the horizontal offset from the owner to the shield
                        // carrier.
                        hit_unit.PunKnockBack(GameUtility.HorizonOffset(hit_unit.transform.position, Owner.transform.position).normalized,
                            hit_unit.KnockDownDistance(Owner.transform), 0.2f, true, true);
                    }
                }

                AfterPenetration();
            }

            if (MaxPenetrationCount <= 0)
                return;


            if (Owner.InChargeOfThisView)
            { 
                // The direction starts 1.5 units behind the bolt and is flattened to the ground
                // plane, so knockback and the death launch point from behind the bolt toward the
                // unit.
                Vector3 dir = hit_unit.transform.position - (this.transform.position - this.transform.forward * 1.5f);
                dir.y = 0;
                dir = dir.normalized;

                DebugText($"{GetInstanceID()} hit unit, Unit:{hit_unit.gameObject.name} UnitID:{hit_unit.GetInstanceID()}");
                // Recorded before TakeDamage, so this bolt cannot damage the same unit twice.
                rec_units.Add(hit_unit);

                // Example: with EnemyVelocityAfterDeath 5 the launch velocity is 5 along the
                // flattened direction plus 3 upward.
                hit_unit.TakeDamage(Owner.DefaultDamage, Owner == null ? transform : Owner.transform, dir.normalized * EnemyVelocityAfterDeath + Vector3.up * 3);

                if (hit_unit.IsUnitAlive && hit_unit.SupportKnockDown())
                {
                    hit_unit.PunKnockBack(dir, hit_unit.KnockDownDistance(Owner.transform), 0.2f, true, true);
                }
                
                if (hit_unit.UnitMatType == MaterialTypeEnum.FLESH)
                {
                    AudioMgr.CriPlay3DSound(this.gameObject, "Unit_NC", "Unit_NC_Hit_P3");
                }
            }

            if ((hit_unit.TroopUnitType & StopPenetrateOnType) != 0)
            {
                // Subtracting the whole remaining count always brings it to 0, for instance 3
                // becomes 0, so the bolt falls after damaging this unit.
                AfterPenetration(this.MaxPenetrationCount);
            }
            else
            {
                AfterPenetration();
            }
            if (unitHitPrefab)
            {
                // The effect sits at the unit's agent position but at the bolt's height, facing
                // opposite the unit's forward.
                Vector3 pos = hit_unit.AgentPosition;
                pos.y = this.transform.position.y;
                Instantiate(unitHitPrefab, pos, Quaternion.LookRotation(-hit_unit.transform.forward));
            }
        }

        
        protected void ArrowBumping( bool add_force =true )
        {
            // This guard makes the switch to falling happen once; later calls return without
            // change.
            if (rb_arrow.useGravity)
            {
                return;
            }

            this.rb_arrow.useGravity = true;
            this.rb_arrow.isKinematic = false;
            if (DamagePart != null)
            {
                Destroy(DamagePart);
            }

            if (add_force)
            {
                // Zeroing velocity first makes the random impulse the only motion; onUnitSphere
                // times a factor between -7.5 and 7.5 gives up to 15 with the default multiplier
                // of 2.
                this.rb_arrow.velocity = Vector3.zero;
                this.rb_arrow.AddForceAtPosition(Random.onUnitSphere * Random.Range(-7.5f, 7.5f) * BumpImpulseMultiply,
                    transform.TransformPoint(transform.forward * 1), ForceMode.Impulse);
            }

            TurnOffArrowEffect();
        }

        protected void TurnOffArrowEffect()
        {

            if (ArrowTrail != null)
            {
                // Detaching to the bolt's parent lets the trail outlive the bolt and be destroyed
                // once its trail time has elapsed.
                ArrowTrail.transform.SetParent(transform.parent);
                Destroy(ArrowTrail.gameObject, ArrowTrail.time);
            }

            if (TerrainInteraction != null)
            {
                // Water exit is signalled before disabling, and the object is detached and
                // destroyed after five seconds independently of the bolt.
                TerrainInteraction.OnExitWater(true);
                TerrainInteraction.enabled = false;
                TerrainInteraction.transform.SetParent(transform.parent);
                Destroy(TerrainInteraction.gameObject, 5f);
            }
        }

        protected void AfterPenetration(int count = 1)
        {
            // Example: a count of 2 with the default step becomes 1 and the bolt flies on; a
            // second hit reaches 0 and drops it without an impulse.
            MaxPenetrationCount -= count;
            if (MaxPenetrationCount <= 0)
            {
                ArrowBumping(false);
            }
        }

        protected void DebugText(string text)
        {
            if (EnableDebugging)
            {
                Debug.Log(text);
            }
        }

        public void IgnoreUnit(TroopUnit unit)
        {
            // Adding a unit before it is touched makes OnTriggerEnter return for it without
            // damage, bounce or penetration cost.
            rec_units.Add(unit);
        }
    }
}
