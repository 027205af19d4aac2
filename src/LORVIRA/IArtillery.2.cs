using System.Collections.Generic;
using UnityEngine;

namespace LORVIRA
{
    /// <summary>
    /// Contract for a unit that fires selectable ammo types; AmmoIndex picks an entry of Ammos.
    /// </summary>
    public interface IArtillery
    {
        Sprite Icon { get; }

        IEnumerable<Ammo> Ammos { get; }

        int AmmoIndex { get; set; }

        float CoolDownTime { get; }

        bool CanFire { get; }

        bool CommandMode { get; set; }

        void Fire(Vector3 pos);

        void AddAmmo(Ammo ammo);

        /// <summary>
        /// Lets a caller check whether an ammo type fits before calling AddAmmo.
        /// </summary>
        bool AcceptAmmo(Ammo ammo);

        void ChangeAmmo(int ammoIndex);

        /// <summary>
        /// Takes a plain list of ints so ammo state can be sent over the network as primitives.
        /// </summary>
        void SyncAmmo(IEnumerable<int> list);
    }
}
