/*
 * Groups the armor kinds, plus a serializable pairing of a weapon damage type with a resistance
 * value.
 */
using UnityEngine;
using Mivador;

namespace LORVIRA.Equipment
{
    public class EquipmentArmor
    {
        public enum ArmorType
        {
            Shield=0,//盾牌  
            Helmet=1,//头盔 
            BodyArmor=2,//铠甲
        }

        [System.Serializable]
        public struct ArmorRes
        {
            public EquipmentWeapon.WeaponDamageType ResDamageType;
            public float ResValue;
        }
    }
}
