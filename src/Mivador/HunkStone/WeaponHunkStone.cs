/*
 * A thrown stone projectile made of child fragments that are held frozen until the first collision
 * on one of the damage layers. On that hit it releases the fragments with random impulses. If the
 * owning unit is in charge of this view, it also damages and knocks back units near the impact. It
 * then spawns a hit effect chosen by the material that was struck, raises NotifyDestroy and
 * destroys itself. GetNearbyUnits is a public static box query that the damage step uses to gather
 * candidate units.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mivador.Unit;
using Mivador.Weapon;
using LORVIRA;
using UnityEngine;

namespace Mivador.HunkStone
{
    public class WeaponHunkStone : MonoBehaviour, IDestroyNotifier, IWeaponDamage, IWeaponOwner, IWeaponDamageRadius
    {
        [SerializeField]
        private Sprite icon;
        public Sprite Icon => icon;

        public float Damage = 50f;
        public float DamageRadius = 0.5f;

        private Rigidbody _rig;
        private readonly List<GameObject> _listStones = new List<GameObject>();

        [Header("damage effect for wood")]
        [SerializeField]
        private GameObject woodSfxPrefab;
        [SerializeField]
        private GameObject stoneSfxPrefab;
        [SerializeField]
        private GameObject groundSfxPrefab;

        /// <summary>
        /// Cached layer mask; zero means it is not computed yet, so it is filled on first use.
        /// </summary>
        private static int damageMask;
        private static int DamageMask
        {
            get
            {
                if (damageMask == 0)
                {
                    damageMask = LayerMask.GetMask("Ground", "Default", "Reveal", "TerrainDetail", "TerrainDetailInteraction");
                }
                return damageMask;
            }
        }

        /// <summary>
        /// Raised once just before this object is destroyed, then cleared so later handlers are
        /// dropped.
        /// </summary>
        public event EventHandler<GameObject> NotifyDestroy;
        float IWeaponDamage.Damage { get => Damage; set => Damage = value; }
        [SerializeField]
        private float damageToBuilding = 50;
        /// <summary>
        /// Units already hit by this stone, so no unit takes damage from it twice.
        /// </summary>
        private readonly HashSet<TroopUnit> alreadyDamaged = new HashSet<TroopUnit>();
        TroopUnit IWeaponOwner.TU { get; set; }
        float IWeaponDamageRadius.DamageRadius { get => DamageRadius; set => DamageRadius = value; }

        /// <summary>
        /// Collects the direct children as fragments and freezes them (collider off, kinematic) so
        /// they ride along with the parent until impact.
        /// </summary>
        private void Awake()
        {
            _rig = GetComponent<Rigidbody>();
            foreach (Transform trans in this.transform)
            {
                _listStones.Add(trans.gameObject);
                trans.GetComponent<Collider>().enabled = false;
                trans.GetComponent<Rigidbody>().isKinematic = true;
            }
            AudioMgr.CriPlay3DSound(this.gameObject, "Unit_TSC", "Unit_TSC_Atk_Rock_P3");
        }

        private void OnCollisionEnter(Collision collision)
        {
            var hitObject = collision.gameObject;
            // Layer test against the mask; for example a hit object on layer 8 checks bit 1 << 8 =
            // 256. Collisions with other layers are ignored, and the stone keeps flying.
            if (((1 << hitObject.layer) & DamageMask) == 0)
            {
                return;
            }
            // Turning off collision detection keeps the now-loose fragments and later contacts
            // from triggering this handler again.
            _rig.detectCollisions = false;
            foreach (var item in _listStones)
            {
                item.GetComponent<Collider>().enabled = true;
                item.GetComponent<Rigidbody>().isKinematic = false;
                item.transform.SetParent(null);
                // Each fragment is detached and pushed along the first contact normal, rotated by
                // up to ±45° on each axis. The impulse strength is half the stone's speed, so at
                // speed 10 each fragment gets an impulse of 5.
                float angleLimit = 45f;
                item.GetComponent<Rigidbody>().AddForce(_rig.velocity.magnitude / 2 * (Quaternion.Euler(UnityEngine.Random.Range(-angleLimit, angleLimit), UnityEngine.Random.Range(-angleLimit, angleLimit), UnityEngine.Random.Range(-angleLimit, angleLimit)) * collision.contacts[0].normal), ForceMode.Impulse);
            }
            if (_listStones.Count > 0)
            {
                AudioMgr.CriPlay3DSound(_listStones[0], "Unit_TSC", "Unit_TSC_Hit_Rock_P3");
            }
            HashSet<MaterialTypeEnum> hitMaterials = new HashSet<MaterialTypeEnum>();
            IWeaponOwner weapon = this;
            // Damage is applied only by the instance whose owning unit is in charge of this view;
            // otherwise only the visual effects run.
            if (weapon.TU != null && weapon.TU.InChargeOfThisView)
            {
                // Searches a box 1 unit tall (half-height) and DamageRadius wide (half-width)
                // around the stone for every listed unit type, which excludes
                // IMMORTAL_BUILDING_UNIT.
                List<TroopUnit> nearbyUnits = GetNearbyUnits(this.transform.position, 1f, DamageRadius, TroopUnit.TroopUnitTypeEnum.MELEE | TroopUnit.TroopUnitTypeEnum.HEAVY | TroopUnit.TroopUnitTypeEnum.RANGE | TroopUnit.TroopUnitTypeEnum.SIEGE | TroopUnit.TroopUnitTypeEnum.RANGEMELEE | TroopUnit.TroopUnitTypeEnum.CARRIER | TroopUnit.TroopUnitTypeEnum.BUILDING_UNIT | TroopUnit.TroopUnitTypeEnum.FIRM_BUILDING_UNIT);
                TroopUnit hitUnit = hitObject.GetComponentInParent<TroopUnit>();
                // The directly hit unit is added even if it lies outside the box, unless it is
                // dead or an immortal building.
                if (null != hitUnit && hitUnit.IsUnitAlive && hitUnit.TroopUnitType != TroopUnit.TroopUnitTypeEnum.IMMORTAL_BUILDING_UNIT)
                {
                    nearbyUnits.Add(hitUnit);
                }
                // Distinct removes units that were found through several colliders or also added
                // as the direct hit.
                foreach (TroopUnit unit in nearbyUnits.Distinct().ToArray())
                {
                    if (alreadyDamaged.Contains(unit) || !unit.IsUnitAlive)
                        continue;
                    float dist = (unit.transform.position - transform.position).magnitude;
                    // A unit is hit when its centre lies within DamageRadius plus its own radius,
                    // or when it is the unit struck directly. For example, with DamageRadius 0.5
                    // and unit radius 1, the unit is hit up to 1.5 away.
                    if (dist <= DamageRadius + unit.Radius || unit == hitUnit)
                    {
                        Vector3 dir = unit.transform.position - transform.position;
                        dir.y = 0;
                        // Both building types take damageToBuilding; all other units take Damage.
                        float damage = unit.TroopUnitType == TroopUnit.TroopUnitTypeEnum.BUILDING_UNIT || unit.TroopUnitType == TroopUnit.TroopUnitTypeEnum.FIRM_BUILDING_UNIT ? damageToBuilding : Damage;
                        // The push is an upward component of 0.5 to 1 plus the horizontal
                        // direction away from the stone. It is scaled by half the stone's speed
                        // and divided by the unit's mass, so heavier units move less.
                        unit.TakeDamage(damage, weapon.TU == null ? transform : weapon.TU.transform, (Vector3.up * UnityEngine.Random.Range(0.5f, 1f) + dir.normalized) * (_rig.velocity.magnitude / 2) / unit.Mass, DamageTypeEnum.BLUNT_IMPACT);
                        // Knockback uses a stricter test than damage: the centre must lie inside
                        // DamageRadius itself, without the unit radius.
                        if (dist < DamageRadius)
                        {
                            unit.PunKnockBack(unit.transform.position - transform.position, 1f, 0.3f, true, true);
                        }
                        alreadyDamaged.Add(unit);
                        hitMaterials.Add(unit.UnitMatType);
                    }
                }
            }
            // Effect priority: stone over wood. When no damaged unit had either material, the
            // ground effect plays at the first contact on the Ground layer, if any.
            if (hitMaterials.Contains(MaterialTypeEnum.STONE))
            {
                ShowDamageSfx(stoneSfxPrefab, collision.GetContact(0));
            }
            else if (hitMaterials.Contains(MaterialTypeEnum.WOOD))
            {
                ShowDamageSfx(woodSfxPrefab, collision.GetContact(0));
            }
            else
            {
                var groundLayer = LayerMask.NameToLayer("Ground");
                for (int i = 0; i < collision.contactCount; ++i)
                {
                    var contact = collision.GetContact(i);
                    if (contact.otherCollider.gameObject.layer == groundLayer)
                    {
                        ShowDamageSfx(groundSfxPrefab, contact);
                        break;
                    }
                }
            }
            NotifyDestroy?.Invoke(this, this.gameObject);
            NotifyDestroy = null;
            Destroy(this.gameObject);
        }

        /// <summary>
        /// Overlap box query into the shared Utility.PhysicsResults buffer, so results are capped
        /// by that buffer's length and must be read before the next query reuses it. Each collider
        /// maps to its parent TroopUnit. A unit is kept when it is alive and its type shares at
        /// least one flag bit with unitType. A unit with several colliders appears more than once.
        /// </summary>
        public static List<TroopUnit> GetNearbyUnits(Vector3 pos, float height, float radius, TroopUnit.TroopUnitTypeEnum unitType)
        {
            Vector3 halfExtents = new Vector3(radius, height, radius);
            int hitCount = Physics.OverlapBoxNonAlloc(pos, halfExtents, Utility.PhysicsResults, Quaternion.identity, DamageMask);
            List<TroopUnit> units = new List<TroopUnit>(hitCount);
            for (int i = 0; i < hitCount; i++)
            {
                TroopUnit unit = Utility.PhysicsResults[i].GetComponentInParent<TroopUnit>();
                if ((bool)unit && unit.IsUnitAlive && (unit.TroopUnitType & unitType) != 0)
                {
                    units.Add(unit);
                }
            }
            return units;
        }

        /// <summary>
        /// Places the effect 0.1 out from the contact along the normal, facing the normal, scaled
        /// to the damage diameter (radius 0.5 gives scale 1), and removes it after 5 seconds.
        /// </summary>
        private void ShowDamageSfx(GameObject prefab, ContactPoint contact)
        {
            if (prefab)
            {
                var rot = Quaternion.LookRotation(contact.normal);
                var pos = contact.point + (contact.normal * 0.1f);
                var go = Instantiate(prefab, pos, rot);
                go.transform.localScale = DamageRadius * 2 * Vector3.one;
                Destroy(go, 5f);
            }
        }
    }
}
