/*
 * Holds one unit's radar and combat tuning values in an asset, stored in a class that Unity
 * serializes for the inspector and protobuf-net serializes by member number.
 */
using ProtoBuf;
using System;
using UnityEngine;

namespace Mivador
{
    [CreateAssetMenu(menuName = "Utilities/Custom Unit Battle Data")]
    public class UnitBattleData : ScriptableObject
    {
        public UnitBattleDataItem Item;
    }

    [Serializable]
    [ProtoContract]
    public class UnitBattleDataItem
    {
        /// <summary>
        /// A shallow copy, which is a full copy here because every field is a float or a Vector2
        /// value.
        /// </summary>
        public UnitBattleDataItem Duplicate()
        {
            return MemberwiseClone() as UnitBattleDataItem;
        }

        /// <summary>
        /// Protobuf member numbers identify fields in serialized data, so changing one stops
        /// existing data from mapping to that field.
        /// </summary>
        [ProtoMember(1)]
        [Header("雷达数据")]
        [Header("雷达探测范围")]
        public Vector2 RadarDetectRange = new Vector2(0, 5f);

        [ProtoMember(2)]
        [Space(30)]
        [Header("基础战斗数据")]
        [Header("攻击间隔")]
        public float AttackInterval = 1;

        [ProtoMember(3)]
        [Header("逃离距离")]
        public Vector2 StalemateDistance = new Vector2(1f, 2.5f);

        [ProtoMember(4)]
        [Header("逃离（对峙）速度")]
        public Vector2 StalemateSpeed = new Vector2(1f, 1f);

        [ProtoMember(5)]
        [Space(30)]
        [Header("战斗数据(近战)")]
        [Header("近战攻击距离")]
        public float MeleeAttackRange = 0.3f;

        [ProtoMember(6)]
        [Header("近战攻击时移动速度")]
        public float MeleeAttackMoveSpeed = 2f;

        [ProtoMember(7)]
        [Header("近战闪躲时移动速度")]
        public float MeleeDodgeSpeed = 2.5f;

        [ProtoMember(8)]
        [Space(30)]
        [Header("战斗数据(远程)")]
        [Header("远程投射物速度(弓箭手)")]
        public float RangeArrowSpeed = 9f;
        /// <summary>
        /// This field carries no ProtoMember attribute, so its value is left out of protobuf
        /// serialization.
        /// </summary>
        [Header("远程投射物散布范围")]
        public float RangeArrowDistribution = 1f;

        [ProtoMember(9)]
        [Header("远程投射物风阻")]
        public float RangeArrowWindage = 1.5f;

        [ProtoMember(10)]
        [Header("远程逃离持续时间")]
        public Vector2 RangeStalemateDuration = new Vector2(0.5f, 1f);
    }
}
