/*
 * Serializable value structs: one holds three equipment flags (shield, heavy armor, horse), the
 * other pairs a weapon type with those flags.
 */
using LORVIRA.Equipment;
using System;
using UnityEngine;

namespace LORVIRA.Equipment
{
    [Serializable]
    public struct DetectionData
    {
        public bool UsingShield;
        public bool UsingHeavyArmor;
        public bool UsingHorse;
    }

    [Serializable]
    public struct EquipmentConflictData
    {
        public EquipmentWeapon.WeaponType WeaponType;
        public DetectionData DetectionData;
    }
}
