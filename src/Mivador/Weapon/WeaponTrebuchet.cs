/*
 * Trebuchet stone that resolves on its first collision with the Ground or Reveal layer. It snaps
 * its impact effect onto the navmesh and detaches it. It collects units in a short cylinder around
 * the impact, plus the unit directly struck. On the authoritative client it damages them and the
 * passengers of any carriers. Burn particles go on every body mesh, the child stones are freed as
 * physics debris with random impulses, and the projectile destroys itself.
 */
using Mivador.HunkStone;
using Mivador.Unit;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;


namespace Mivador.Weapon
{
    public class WeaponTrebuchet : MonoBehaviour, IWeaponProperty
    {
        public TroopUnit TU { get; set; }
        public float Damage { get; set; }

        public GameObject VisualEffect;
        public GameObject PrefabParticle;

        /// <summary>
        /// Set once a ground impact has been handled, so later collisions do nothing.
        /// </summary>
        private bool _flag = false;
        private Rigidbody _rig;
        
        public float KnockBackDistance {get;set;}
        public float KnockBackDuration{get;set;}

        /// <summary>
        /// Child stones captured in Awake. While flying they are kinematic with their colliders off
        /// so they ride with the parent.
        /// </summary>
        private readonly System.Collections.Generic.List<GameObject> _listStones = new System.Collections.Generic.List<GameObject>();

        private void Awake()
        {
            _rig = GetComponent<Rigidbody>();

            // Enumerating a Transform yields its direct children. Each one must have a Collider
            // and a Rigidbody, or this loop throws.
            foreach (Transform child in transform)
            {
                _listStones.Add(child.gameObject);
                child.GetComponent<Collider>().enabled = false;
                child.GetComponent<Rigidbody>().isKinematic = true;
            }
        }
        private void OnCollisionEnter(Collision collision)
        {
            if(_flag) return;

            // 不接觸地表則忽視
            if (collision.gameObject.layer != LayerMask.NameToLayer("Ground") && collision.gameObject.layer != LayerMask.NameToLayer("Reveal")) return;

            if(VisualEffect != null)
            {
                // 微調座標
                if (NavMesh.SamplePosition(VisualEffect.transform.position, out NavMeshHit samplePosition, 2f, NavMesh.GetAreaFromName("Common")))
                {
                    Vector3 pos = VisualEffect.transform.position;
                    pos.y = samplePosition.position.y + 0.2f;
                    VisualEffect.transform.position = pos;
                }

                // Detached so it survives the projectile, and removed after 10 seconds.
                VisualEffect.transform.SetParent(null);
                VisualEffect.SetActive(true);
                VisualEffect.transform.localRotation = Quaternion.identity;
                Destroy(VisualEffect, 10.0f);

                // 自己的石頭毀掉落地物件
                Destroy(this.gameObject);
            }

            // Destroy above is deferred to the end of the frame, so the rest of this method still
            // runs with a valid transform.
            _flag = true;

            // 範圍內檢查
            var units = TroopUnitMgr.shared.NearestUnits(this.transform.position, 2f, new Vector2(-2,2),false,
                TroopUnitMgr.DetectTypeEnum.Cylinder,
                TroopUnit.TroopUnitTypeEnum.MELEE 
                | TroopUnit.TroopUnitTypeEnum.HEAVY 
                | TroopUnit.TroopUnitTypeEnum.RANGE 
                | TroopUnit.TroopUnitTypeEnum.SIEGE
                | TroopUnit.TroopUnitTypeEnum.RANGEMELEE
                | TroopUnit.TroopUnitTypeEnum.CARRIER
                | TroopUnit.TroopUnitTypeEnum.BUILDING_UNIT
                | TroopUnit.TroopUnitTypeEnum.FIRM_BUILDING_UNIT
                ,
                null, -1,sortType: TroopUnitMgr.SortTypeEnum.PART);

            // 添加目標
            var tgt = collision.gameObject.GetComponentInParent<TroopUnit>();
            // The directly struck unit is added if the radius search missed it; Contains keeps it
            // from being listed twice.
            if(tgt != null && !units.Contains(tgt))
            {
                units.Add(tgt);
            }
            
            // 移除位於船上的敵軍
            TroopUnitMgr.shared.RemoveUnitsInCarrierFromList(units);

            // 載人中的船須包含在計算內
            List<TroopUnit> listPassenger = new List<TroopUnit>();
            foreach (TroopUnit tu in units)
            {
                // TU is dereferenced without a null check, so it must be set before impact. Only
                // its in-charge client applies damage.
                if (this.TU.InChargeOfThisView)
                {
                    // 單體造成傷害
                    tu.TakeDamage(this.Damage, this.transform, GameUtility.HorizonOffset(tu.transform.position, this.transform.position).normalized * UnityEngine.Random.Range(0.5f, 1.5f) + Vector3.up * UnityEngine.Random.Range(0.5f, 1.5f), DamageTypeEnum.NONE);
                }
                // Carrier passengers are gathered for the burn visuals and, on the authoritative
                // client, damaged through the carrier with smaller random push ranges of 0.1 to
                // 0.5.
                if (tu.TroopUnitType == TroopUnit.TroopUnitTypeEnum.CARRIER)
                {
                    Mivador.Unit.TroopUnitCarrierPlatform carrier = tu as Mivador.Unit.TroopUnitCarrierPlatform;
                    carrier.ListPassengerTroop.ForEach(
                        e =>
                        {
                            listPassenger.AddRange(e.Units);
                        }
                    );
                    if (this.TU.InChargeOfThisView)
                    {
                        carrier.PassengerTroopTakeDamage(
                            Damage,
                            transform,
                            GameUtility.HorizonOffset(tu.transform.position, transform.position).normalized * UnityEngine.Random.Range(0.1f, 0.5f) + Vector3.up * UnityEngine.Random.Range(0.1f, 0.5f),
                             DamageTypeEnum.NONE
                        );
                    }
                }
            }

            // 範圍特效
            if (PrefabParticle != null)
            {
                // 士兵被投石車砸成烤豬
                units = units.Union(listPassenger).ToList();
                // Each unit with a skinned mesh gets one particle instance. Every particle system
                // in it is forced to a SkinnedMeshRenderer shape, whatever its prefab shape type.
                foreach (var unit in units)
                {
                    // 先找到骨架
                    SkinnedMeshRenderer skinnedMeshRenderer = unit.GetComponentInChildren<SkinnedMeshRenderer>();
                    if (skinnedMeshRenderer == null) continue;

                    // 生成
                    GameObject go = Instantiate(PrefabParticle);
                    ParticleSystem[] particleSystem = go.GetComponentsInChildren<ParticleSystem>();

                    go.transform.SetParent(skinnedMeshRenderer.transform);

                    // 調整每個特效粒子大小
                    foreach (ParticleSystem ps in particleSystem)
                    {
                        ParticleSystem.ShapeModule shapeModule = ps.shape;
                        shapeModule.shapeType = ParticleSystemShapeType.SkinnedMeshRenderer;
                        shapeModule.skinnedMeshRenderer = skinnedMeshRenderer;
                    }

                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                }

                // 士兵材質燒焦
                foreach (var unit in units)
                {
                    // Every MeshRenderer on each unit gets its own particle instance, shaped to
                    // that mesh.
                    MeshRenderer[] meshRenderer = unit.GetComponentsInChildren<MeshRenderer>();
                    if (meshRenderer == null || meshRenderer.Length == 0) continue;

                    foreach (MeshRenderer mr in meshRenderer)
                    {
                        // 生成
                        GameObject go = Instantiate(PrefabParticle);
                        ParticleSystem[] particleSystem = go.GetComponentsInChildren<ParticleSystem>();

                        go.transform.SetParent(mr.transform);

                        // 調整每個特效粒子大小
                        foreach (ParticleSystem ps in particleSystem)
                        {
                            ParticleSystem.ShapeModule shapeModule = ps.shape;
                            shapeModule.shapeType = ParticleSystemShapeType.MeshRenderer;
                            shapeModule.meshRenderer = mr;
                        }

                        go.transform.localPosition = Vector3.zero;
                        go.transform.localScale = Vector3.one;
                    }
                }
            }

            // 其它解放方法皆僅物理表現，而石堆子親自摧毀
            foreach (var go in _listStones)
            {
                // Freed stones become physical, unparented debris. Each gets an impulse of random
                // strength between 1 and 10 in a random direction.
                go.GetComponent<Collider>().enabled = true;
                go.GetComponent<Rigidbody>().isKinematic = false;
                go.transform.SetParent(null);
                go.GetComponent<Rigidbody>().AddForce(UnityEngine.Random.Range(1f, 10f) * Random.onUnitSphere, ForceMode.Impulse);
            }
            // The stones were unparented above, so destroying the projectile leaves them in the
            // scene.
            Destroy(this.gameObject);
        }
    }
}
