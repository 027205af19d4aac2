/*
 * Holds shared equipment definitions: what an item does, which slot it occupies, a key-value
 * effect, and the model prefabs for each unit type. In the appearance data, an Undefine UnitType
 * acts as the fallback for any unit type. HeroModelPrefab, when set, replaces ModelPrefab for
 * heroes.
 */
using UnityEngine;
using Mivador.Unit;
using Mivador;

namespace LORVIRA.Equipment
{
    [System.Serializable]
    public class EquipmentBase
    {
        /// <summary>
        /// 装备类型
        /// </summary>
        [System.Serializable]
        public enum EquipmentType
        {
            Undefine = 0,
            Weapon = 1,
            Armor = 2,
            Mount = 4,
            SiegeWeapon = 8,
            /// <summary>
            /// These values are not single bits: Accessory is 22 (16+4+2) and Shield is 3 (2+1), so
            /// their bits overlap those of Mount, Armor and Weapon.
            /// </summary>
            Accessory = 16+4+2,
            Shield=2+1,
        }

        /// <summary>
        /// 装备位置类型
        /// 此类型与装备类型不同，装备类型标记的是装备功能类型，装备位置类型标记装备佩戴的位置
        /// </summary>
        [System.Serializable]
        public enum EquipmentSlotType
        {
            Hand=0,
            Head=1,
            Body=2,
            Mount=3,
            SiegeWeapon=4,
            Accessory=5,
            Null=-1,
        }

        [System.Serializable]
        public struct EquipEffect
        {
            public string Key;
            public float Value;
        }
        [System.Serializable]
        /***对应单位外观3D数据***/
        public struct Equipment3DAppearanceData
        {
            /***单位类型***/
            public HeroKeys.HeroType UnitType;
            /***装备模型文件***/
            public GameObject ModelPrefab;
            /***英雄ModelPrefab***/
            public GameObject HeroModelPrefab;
        }
    }
}
