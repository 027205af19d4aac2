/*
 * Mount equipment data: adds a mount type, movement speed and charge enhancement ratio to the
 * shared equipment fields, and uses the mount type as the middle part of the equipment ID.
 */
using Mivador.Unit;
using UnityEngine;
using static LORVIRA.Equipment.EquipmentBase;

namespace LORVIRA.Equipment
{
    public class EquipmentMountData : EquipmentBaseData, IEquipmentMount
    {
        [Header("坐骑参数")]
        [SerializeField] protected EquipmentMount.MountType _MountType; //类型
        [SerializeField] protected float _Speed; //移动速度
        [SerializeField] protected float _ChargeEnhanced; //冲锋增强比例

        /// <summary>
        /// For example, Type [Mount], a mount type M and mark "Mount7" give "Mount_M_Mount7"; the
        /// prefix derived in the base class would then be "Mount_M".
        /// </summary>
        public override string EquipmentID => (Type.Count == 0 ? EquipmentBase.EquipmentType.Undefine.ToString() : Type[0].ToString()) + "_" + MountType.ToString() + "_" + EquipmentUniqueMark;
        public override void GenerateEquipmentUniqueMark()
        {
            // Like the other equipment types, the mark is generated only when empty, using a Mount
            // prefix and the instance ID.
            if (_EquipmentUniqueMark == string.Empty)
            {
                _EquipmentUniqueMark = EquipmentBase.EquipmentType.Mount.ToString() + this.GetInstanceID().ToString();
            }
        }
        public EquipmentMount.MountType MountType => _MountType;
        public float Speed => _Speed;
        public float ChargeEnhanced => _ChargeEnhanced;

        /// <summary>
        /// Only the base lists are cleared; speed and charge values keep whatever they held.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
        }
    }
}
