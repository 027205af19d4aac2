/*
 * Defines ammo data and the artillery contract, with BaseArtillery as a list-backed
 * implementation. Ammo types are matched by Prefab reference. AddAmmo merges counts into a
 * matching entry or appends a new one, AcceptAmmo only accepts prefabs already present, and
 * SyncAmmo overwrites counts by index. Fire checks the selected entry's count, the cooldown and
 * the ReadyToFire predicate before raising OnFire.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace LORVIRA {

    public class Ammo {
        public int Count { get; set; }
        public int Damage { get; set; }
        public float DamageRadius { get; set; }
        public Sprite Icon { get; set; }
        public GameObject Prefab { get; set; }
        public GameObject FakePrefab { get; set; }
    }

    /// <summary>
    /// 炮台直接开炮或远程开炮
    /// Contract for a unit that fires selectable ammo types; AmmoIndex picks an entry of Ammos.
    /// </summary>
    public interface IArtillery {
        public event Action<Vector3> OnFire;
        public event Action<int> OnChangeAmmo;
        public event Action OnChangeMode;

        IEnumerable<Ammo> Ammos { get; }
        int AmmoIndex { get; set; }
        Sprite Icon { get; }
        float CoolDownTime { get; }
        bool CanFire { get; }
        Func<bool> ReadyToFire { get; set; }
        bool CommandMode { get; set; }

        void Fire(Vector3 pos);
        void AddAmmo(Ammo ammo); // 自动寻找对应弹药
        void ChangeAmmo(int ammoIndex); // 添加弹药后从T键更新弹药
        bool AcceptAmmo(Ammo ammo); // 当前可以添加指定弹药(有相同弹药)
        void SyncAmmo(IEnumerable<int> list); // 同步弹药数量
    }

    /// <summary>
    /// 简单投石机枪战炮台
    /// </summary>
    public class BaseArtillery : IArtillery {
        private readonly List<Ammo> ammos = new List<Ammo>();
        private readonly Sprite icon;
        private readonly float coolDownTime;
        /// <summary>
        /// Starts at 0, so firing is allowed from the first frame on which Time.time is above 0.
        /// </summary>
        private float nextFireTime;
        private bool isCmdMode; // 是否为高级模式

        public event Action<Vector3> OnFire;
        public event Action<int> OnChangeAmmo;
        public event Action OnChangeMode;

        public BaseArtillery(Sprite icon, float coolDownTime) {
            this.icon = icon;
            this.coolDownTime = coolDownTime;
        }

        public Sprite Icon => icon;
        public IEnumerable<Ammo> Ammos => ammos;
        public int AmmoIndex { get; set; } = 0;
        public float CoolDownTime => coolDownTime;
        /// <summary>
        /// The comparison is strict: with a cooldown of 2 and a shot at time 10, firing opens only
        /// after time 12. A null ReadyToFire counts as ready.
        /// </summary>
        public bool CanFire => nextFireTime < Time.time && (ReadyToFire == null || ReadyToFire.Invoke());
        public Func<bool> ReadyToFire { get; set; }
        public bool CommandMode {
            get => isCmdMode;
            set {
                // OnChangeMode fires before the field changes, so handlers that read CommandMode
                // still see the old value. Setting the same value raises nothing.
                if (isCmdMode != value) {
                    OnChangeMode?.Invoke();
                }

                isCmdMode = value;
            }
        }

        public void Fire(Vector3 pos) {
            // Returns quietly on an empty list or an out-of-range AmmoIndex; the count is checked
            // here but not changed.
            if (ammos.Count == 0 || ammos.Count <= AmmoIndex) {
                return;
            }
            if (ammos[AmmoIndex].Count > 0) {
                if (CanFire) {
                    OnFire?.Invoke(pos);
                    nextFireTime = Time.time + coolDownTime;
                }
            }
        }

        public void AddAmmo(Ammo ammo) {
            // Example: holding 5 of a prefab and adding 3 of the same prefab gives 8. A new prefab
            // stores the passed object itself in the list.
            var found = ammos.Find(m => m.Prefab == ammo.Prefab);
            if (found == null) {
                ammos.Add(ammo);
            } else {
                found.Count += ammo.Count;
            }
        }

        public void ChangeAmmo(int ammoIndex) {
            // Out-of-range indexes are ignored without raising OnChangeAmmo.
            if (ammoIndex >= 0 && ammoIndex < ammos.Count) {
                AmmoIndex = ammoIndex;
                OnChangeAmmo?.Invoke(ammoIndex);
            }
        }

        /// <summary>
        /// An artillery with no ammo accepts nothing.
        /// </summary>
        public bool AcceptAmmo(Ammo ammo) => ammos.Any(m => m.Prefab == ammo.Prefab);

        public void SyncAmmo(IEnumerable<int> list) {
            if (list == null) {
                return;
            }

            // Counts are matched by position, and surplus values or entries are left as they are.
            int length = Mathf.Min(list.Count(), ammos.Count);
            for (int i = 0; i < length; i++) {
                ammos[i].Count = list.ElementAt(i);
            }
        }

        public static Vector3 CalcAmmoPosition(Vector3 artillery, Vector3 unit) {
            // Keeps the point within the larger grid side of the artillery. Example: grid x 2 and
            // z 3 give 3, so with the artillery at the origin a unit at (6,0,0) yields (3,0,0),
            // while a unit within 3 is returned unchanged.
            float gridSize = Mathf.Max(GameUtility.GridSize.x, GameUtility.GridSize.z);

            if (Vector3.Distance(artillery, unit) > gridSize) {
                var direction = unit - artillery;
                return artillery + gridSize * direction.normalized;
            }
            return unit;
        }
    }
}
