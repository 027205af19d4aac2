/*
 * Catapult projectile that explodes on its first trigger contact. It first detaches its burning
 * child effects so they can fade out. It then places an impact effect scaled to the damage
 * diameter, notifies NotifyDestroy subscribers and queues its own destruction. Next it gathers
 * units within DamageRadius from both the troop manager and the hunk-stone search, and adds
 * carrier passengers for visuals only. Fire particles are attached to every skinned and plain mesh
 * of those units. Damage is applied only when there is no owner TU or the owner is in charge of
 * this view, so one client applies it.
 */
using System.Collections.Generic;
using System.Linq;
using Mivador;
using Mivador.CommonInterface;
using Mivador.HunkStone;
using Mivador.Unit;
using UnityEngine;

namespace Mivador.Weapon
{
    public class WeaponCatapult : MonoBehaviour, IWeaponDamage, IWeaponOwner, LORVIRA.IDestroyNotifier, IWeaponDamageRadius
    {
        /// <summary>
        /// Owner of the shot. When null, the projectile's own transform is passed as the damage
        /// source and damage is always applied.
        /// </summary>
        public Mivador.Unit.TroopUnit TU { get; set; }
        public float Damage { get; set; }
        
        public GameObject VisualEffect;
        public GameObject PrefabParticle; 

        /// <summary>
        /// Backing value of DamageRadius. With the default 2 the search radius is 2 and the impact
        /// effect is scaled to 4 on every axis.
        /// </summary>
        public float DamageRange = 2.0f;
        /// <summary>
        /// Used in place of Damage for BUILDING_UNIT and FIRM_BUILDING_UNIT targets.
        /// </summary>
        public float DamageToBuilding = 500.0f;
        /// <summary>
        /// Set on the first trigger contact so any later contacts before destruction are ignored.
        /// </summary>
        private bool _flag = false;

        [SerializeField] private Sprite icon;
        public Sprite Icon { get { return icon; } }
        
        public float KnockBackDistance {get;set;}
        public float KnockBackDuration{get;set;}
        
        
        /// <summary>
        /// 使 Unit 點燃並且造成混亂
        /// </summary>
        public bool IgniteUnitAndCauseChaosStatus;
        public GameObject PrefabUnitOnFire;


        // Unity-Mono-Method ------------------------------------------------------ BEG
        private void Start()
        {
            // The launch sound is attached to the projectile object.
            AudioMgr.CriPlay3DSound(this.gameObject, "Unit_TSC","Unit_TSC_Atk_Fire_P3");
        }
        #region --------------------- OnTriggerEnter --------------------------------
        private void OnTriggerEnter(Collider collision)
        {
            if(_flag) return;
            _flag = true;

            // Detaching the followers must happen before Destroy, or the trailing particles would
            // vanish with the projectile.
            ReleaseFollowers();

            // Lifts the effect 0.2 above the contact point.
            VisualEffect.transform.position = this.transform.position + Vector3.up * 0.2f;
            // Unparenting lets the effect outlive the projectile; it removes itself after 10
            // seconds.
            VisualEffect.transform.SetParent(null);
            VisualEffect.SetActive(true);
            VisualEffect.transform.localRotation = Quaternion.identity;

            // Diameter scaling: DamageRadius 2 gives localScale (4, 4, 4), so the visual matches
            // the damage sphere.
            VisualEffect.transform.localScale = DamageRadius * 2.0f * Vector3.one;
            
            Destroy(VisualEffect, 10.0f);
            
            NotifyDestroy?.Invoke(this, this.gameObject);
            // Clearing the event after invoking it guarantees each subscriber is notified at most
            // once.
            NotifyDestroy = null;
            // Unity's Destroy takes effect at the end of the frame, so DamageNearbyUnits below can
            // still read this transform's position.
            Destroy(this.gameObject);


            DamageNearbyUnits();
        }

        /// <summary>
        /// Walks the children from the last index down, because SetParent(null) removes a child and
        /// would shift the indices of those still to visit. Only active children containing a
        /// ParticleSystem are released. Their meshes are hidden, emission stops so live particles
        /// can finish, and they are destroyed after 5 seconds. The hit sound plays once, on the
        /// first released child.
        /// </summary>
        private void ReleaseFollowers()
        {
            bool sound = false;
            for(int i = transform.childCount - 1 ; i >= 0 ; i --)
            {
                Transform transChild = transform.GetChild(i);
                if(!transChild.gameObject.activeSelf) continue;

                ParticleSystem par = transChild.GetComponentInChildren<ParticleSystem>();
                if(par == null) continue;

                // worldPositionStays is true, so the follower stays where it was in the world.
                transChild.SetParent(null,true);

                foreach(MeshRenderer meshRenderer in transChild.GetComponentsInChildren<MeshRenderer>())
                {
                    meshRenderer.enabled = false;
                }
                // The first argument is true, so nested particle systems stop emitting too.
                par.Stop(true, ParticleSystemStopBehavior.StopEmitting);
                if (!sound)
                {
                    sound = true;
                    AudioMgr.CriPlay3DSound(transChild.gameObject, "Unit_TSC","Unit_TSC_Hit_Fire_P3");
                }
                Destroy(transChild.gameObject,5.0f);
            }
        }

        /// <summary>
        /// Results of two searches, each covering the same eight unit types, are merged. Particles
        /// are spawned on every found unit and every passenger of found carriers. Damage is applied
        /// only to the units found directly, which are kept in orgUnitList.
        /// </summary>
        private void DamageNearbyUnits()
        {
            // 單位
            List<TroopUnit> unitList = TroopUnitMgr.shared.NearestUnits(
                        this.transform.position, 
                        DamageRadius, 
                        new Vector2(-8,8),
                        false, TroopUnitMgr.DetectTypeEnum.Sphere, 
                        TroopUnit.TroopUnitTypeEnum.MELEE 
                        | TroopUnit.TroopUnitTypeEnum.HEAVY 
                        | TroopUnit.TroopUnitTypeEnum.RANGE 
                        | TroopUnit.TroopUnitTypeEnum.SIEGE
                        | TroopUnit.TroopUnitTypeEnum.RANGEMELEE
                        | TroopUnit.TroopUnitTypeEnum.CARRIER
                        | TroopUnit.TroopUnitTypeEnum.BUILDING_UNIT
                        | TroopUnit.TroopUnitTypeEnum.FIRM_BUILDING_UNIT
                );

            // 障礙物      
            List<TroopUnit> unitList_HunkStone = WeaponHunkStone.GetNearbyUnits(this.transform.position, 1, DamageRadius,
                    TroopUnit.TroopUnitTypeEnum.MELEE 
                    | TroopUnit.TroopUnitTypeEnum.HEAVY 
                    | TroopUnit.TroopUnitTypeEnum.RANGE 
                    | TroopUnit.TroopUnitTypeEnum.SIEGE
                    | TroopUnit.TroopUnitTypeEnum.RANGEMELEE
                    | TroopUnit.TroopUnitTypeEnum.CARRIER
                    | TroopUnit.TroopUnitTypeEnum.BUILDING_UNIT
                    | TroopUnit.TroopUnitTypeEnum.FIRM_BUILDING_UNIT
                );
            // AddRange appends without removing duplicates, so a unit returned by both searches
            // appears twice in this list.
            unitList.AddRange(unitList_HunkStone);

            // Filtering happens on the merged list before the empty check, so a hit that contains
            // only filtered units ends here.
            TroopUnitMgr.shared.RemoveUnitsInCarrierFromList(unitList);

            // With nothing in range there are no particles, events or damage. The impact effect
            // was already placed.
            if( (unitList == null) || (unitList.Count == 0) ) return;

            List<TroopUnit> listPassenger = new List<TroopUnit>();
            // Snapshot taken before passengers are added. The damage loop uses this list, and
            // passengers are damaged through their carrier instead.
            List<TroopUnit> orgUnitList = new();
            orgUnitList.AddRange(unitList);

            // 搜集兵種殘骸裡的 士兵屍體
            foreach (TroopUnit unit in unitList)
            {
                // A CARRIER unit is cast to TroopUnitCarrierPlatform, and the Units of each of its
                // passenger troops are collected.
                if(unit.TroopUnitType == TroopUnit.TroopUnitTypeEnum.CARRIER)
                {
                    (unit as Mivador.Unit.TroopUnitCarrierPlatform).ListPassengerTroop.ForEach( 
                        e => 
                        {
                            listPassenger.AddRange(e.Units);
                        }
                    );
                }
            }


            // Union drops duplicates, so a passenger also found by the radius search gets one set
            // of particles, not two.
            unitList = unitList.Union(listPassenger).ToList();

            foreach(TroopUnit unit in unitList)
            {
                // 先找到骨架
                SkinnedMeshRenderer skinnedMeshRenderer = unit.GetComponentInChildren<SkinnedMeshRenderer>();
                // Units with no skinned mesh get no particles in this pass. A skinned mesh tagged
                // "Effect" is skipped so effects are not layered onto effects.
                if(skinnedMeshRenderer == null) continue;
                if(skinnedMeshRenderer.gameObject.CompareTag("Effect")) continue;

                // 生成
                GameObject go = Instantiate(PrefabParticle);
                ParticleSystem[] particleSystem = go.GetComponentsInChildren<ParticleSystem>();
                // The particle is parented to the renderer and then zeroed locally, so it follows
                // the animated body.
                go.transform.SetParent(skinnedMeshRenderer.transform);

                // 調整每個特效粒子大小
                foreach(ParticleSystem ps in particleSystem)
                {
                    ParticleSystem.ShapeModule shapeModule =  ps.shape;
                    // Only systems whose shape is already mesh-based are retargeted to the unit's
                    // skinned mesh; other shape types keep the prefab's settings.
                    if( shapeModule.shapeType == ParticleSystemShapeType.MeshRenderer
                        || shapeModule.shapeType == ParticleSystemShapeType.SkinnedMeshRenderer
                    )
                    {
                        shapeModule.shapeType = ParticleSystemShapeType.SkinnedMeshRenderer;
                        shapeModule.skinnedMeshRenderer = skinnedMeshRenderer;
                    }
                }

                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                // The "FireArrow" event goes to the first IMivadorEventActor found in the unit's
                // children, and only for units that received a skinned-mesh particle.
                if (this.IgniteUnitAndCauseChaosStatus)
                {
                    // 單體特效
                    IMivadorEventActor fireEventActor = unit.gameObject.GetComponentInChildren<IMivadorEventActor>();
                    if (fireEventActor != null)
                    {
                        fireEventActor.OnEvent("FireArrow",null,null);
                    }
                }
            }
            // 士兵材質燒焦
            foreach(TroopUnit unit in unitList)
            {
                // Each MeshRenderer gets its own particle instance, so a unit with five meshes
                // receives five instances on top of any skinned-mesh one.
                MeshRenderer[] meshRenderer = unit.GetComponentsInChildren<MeshRenderer>();
                if(meshRenderer == null || meshRenderer.Length == 0) continue;

                foreach( MeshRenderer mr in meshRenderer )
                {
                    if( mr.gameObject.CompareTag("Effect") ) continue;
                    // 生成
                    GameObject go = Instantiate(PrefabParticle);
                    ParticleSystem[] particleSystem = go.GetComponentsInChildren<ParticleSystem>();
                    go.transform.SetParent(mr.transform);

                    // 調整每個特效粒子大小
                    foreach(ParticleSystem ps in particleSystem)
                    {
                        ParticleSystem.ShapeModule shapeModule =  ps.shape;
                        if( shapeModule.shapeType == ParticleSystemShapeType.MeshRenderer
                            || shapeModule.shapeType == ParticleSystemShapeType.SkinnedMeshRenderer
                        )
                        {
                            // Mesh-based shapes are pointed at this MeshRenderer so the fire
                            // covers that exact mesh.
                            shapeModule.shapeType = ParticleSystemShapeType.MeshRenderer;
                            shapeModule.meshRenderer = mr;
                        }
                    }

                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                }
            }

            foreach (TroopUnit unit in orgUnitList)
            {
                // Authority check: with no owner, or an owner in charge of this view, damage is
                // applied. The push vector is the normalized HorizonOffset scaled by a random 0.5
                // to 1.5, plus an upward component of 0.5 to 1.5.
                if (TU == null || TU.InChargeOfThisView)
                {
                    if( unit.TroopUnitType == TroopUnit.TroopUnitTypeEnum.BUILDING_UNIT 
                        || unit.TroopUnitType == TroopUnit.TroopUnitTypeEnum.FIRM_BUILDING_UNIT
                    )
                    {
                        unit.TakeDamage(
                            DamageToBuilding,
                            (TU == null) ? this.transform : TU.transform, 
                            GameUtility.HorizonOffset( unit.transform.position, this.transform.position).normalized * UnityEngine.Random.Range(0.5f,1.5f) + Vector3.up * UnityEngine.Random.Range(0.5f,1.5f),
                            DamageTypeEnum.BLUNT_IMPACT
                        );
                    }
                    else
                    {
                        unit.TakeDamage(
                            Damage,
                            (TU == null) ? this.transform : TU.transform, 
                            GameUtility.HorizonOffset( unit.transform.position, this.transform.position).normalized * UnityEngine.Random.Range(0.5f,1.5f) + Vector3.up * UnityEngine.Random.Range(0.5f,1.5f),
                            DamageTypeEnum.BLUNT_IMPACT
                        );
                    }
                }

                // "CatchFire" is sent on every client, whatever the authority, so the visual
                // reaction stays in step.
                if(unit.TryGetComponent<IMivadorEventActor>(out IMivadorEventActor fireEventActor))
                {
                    fireEventActor.OnEvent("CatchFire",null,null);
                }

                // Non-authoritative clients stop here so passenger damage is applied only once.
                if (TU != null && !TU.InChargeOfThisView) continue;
                // Carrier passengers take the plain Damage value. Their push uses smaller random
                // ranges of 0.1 to 0.5, measured from the carrier's ParentTroop position.
                if( unit.TroopUnitType == TroopUnit.TroopUnitTypeEnum.CARRIER ) 
                    (unit as TroopUnitCarrierPlatform).PassengerTroopTakeDamage(
                        Damage,  
                        transform,
                        GameUtility.HorizonOffset( unit.transform.position, unit.ParentTroop.transform.position).normalized * UnityEngine.Random.Range(0.1f,0.5f) + Vector3.up * UnityEngine.Random.Range(0.1f,0.5f),
                        DamageTypeEnum.BLUNT_IMPACT
                    );
            }
        }
        #endregion ------------------ OnTriggerEnter --- END








        // ---------------------
        public float DamageRadius
        {
            // DamageRadius and DamageRange share one value, so changing either changes both the
            // search radius and the effect scale.
            get
            {
                return DamageRange;
            }

            set
            {
                DamageRange = value;
            }
        }

        /// <summary>
        /// Raised once on impact with this component as sender and the projectile GameObject as
        /// argument.
        /// </summary>
        public event System.EventHandler<GameObject> NotifyDestroy;
    }
}
