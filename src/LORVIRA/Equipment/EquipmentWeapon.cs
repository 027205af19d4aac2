/*
 * Defines weapon category enums and GetValidWeaponType, which lists the weapon types a given hero
 * type may use.
 */
using System.Collections.Generic;
using UnityEngine;
using Mivador.Unit;

namespace LORVIRA.Equipment
{
    public class EquipmentWeapon
    {
        /// <summary>
        /// Values are grouped in numbered blocks: Fist through Shield take 0 to 6, Spear, Maul and
        /// Greatsword take 50 to 52, and Bow and Crossbow take 100 and 101.
        /// </summary>
        public enum WeaponType
        {
            // Both hands
            Fist = 0,
            Flail,
            LightHammer,
            Handaxe,
            Javelin,
            Sword,
            Shield,

            // Two Hands
            Spear = 50,
            Maul,
            Greatsword,

            // Ranged
            Bow = 100,
            Crossbow
        }

        /// <summary>
        /// Values are set explicitly, so reordering the members keeps their numbers.
        /// </summary>
        public enum WeaponAttakType
        {
            Basic = 0,
            Thrown = 1,
            Ammunition = 2
        }

        public enum WeaponDamageType
        {
            Slashing = 0,
            Piercing = 1,
            Bludgeoning = 2,
        }

        /// <summary>
        /// Returns a new list on each call. Most hero types map to one weapon type, but Spear gives
        /// [Javelin, Spear] and TwoHandedHammer gives [LightHammer, Maul]. Hero types not in the
        /// switch get an empty list, and Fist and the weapon Shield type are never returned.
        /// </summary>
        public static List<EquipmentWeapon.WeaponType> GetValidWeaponType(HeroKeys.HeroType unitType)
        {
            List<WeaponType> ret = new List<WeaponType>();
            switch (unitType)
            {
                case HeroKeys.HeroType.Bow:
                    ret.Add(WeaponType.Bow);
                    break;

                case HeroKeys.HeroType.CrossBow:
                    ret.Add(WeaponType.Crossbow);
                    break;

                case HeroKeys.HeroType.Flail:
                    ret.Add(WeaponType.Flail);
                    break;

                case HeroKeys.HeroType.HorseArcher:
                    ret.Add(WeaponType.Bow);
                    break;

                case HeroKeys.HeroType.Knight:
                    ret.Add(WeaponType.Sword);
                    break;

                case HeroKeys.HeroType.KnightSpear:
                    ret.Add(WeaponType.Spear);
                    break;

                case HeroKeys.HeroType.Minion:
                    ret.Add(WeaponType.Sword);
                    break;

                // The Shield hero type maps to Sword, not to the Shield weapon type.
                case HeroKeys.HeroType.Shield:
                    ret.Add(WeaponType.Sword);
                    break;

                case HeroKeys.HeroType.Spear:
                    ret.Add(WeaponType.Javelin);
                    ret.Add(WeaponType.Spear);
                    break;

                case HeroKeys.HeroType.ThrowingAxe:
                    ret.Add(WeaponType.Handaxe);
                    break;

                case HeroKeys.HeroType.TwoHandedHammer:
                    ret.Add(WeaponType.LightHammer);
                    ret.Add(WeaponType.Maul);
                    break;

                case HeroKeys.HeroType.TwoHandedSword:
                    ret.Add(WeaponType.Greatsword);
                    break;
            }
            return ret;
        }
    }
}
