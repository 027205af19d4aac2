/*
 * Editor-creatable data asset for a horse mount; the constructor runs Reset so each new asset
 * starts as a one-slot Mount item whose MountType is Horse.
 */
using UnityEngine;
using static LORVIRA.Equipment.EquipmentBase;

namespace LORVIRA.Equipment
{
    /// <summary>
    /// 坐骑装备 - 马
    /// Equipment Mount : Horse
    /// </summary>
    [CreateAssetMenu(fileName = "Equipment_Mount_Horse_NewHorse", menuName = "LORVIRA/装备_Equipment/坐骑_Mount/马_Horse")]
    public class EquipmentMountData_Horse : EquipmentMountData
    {
        public EquipmentMountData_Horse()
        {
            Reset();
        }
        override public void Reset()
        {
            // Base defaults are applied first so the mount values below replace them.
            base.Reset();
            _EquipmentName = "新马";
            _Description = "供骑兵作战使用的马匹";
            _Type.Add(EquipmentType.Mount);
            _SlotType = EquipmentSlotType.Mount;
            _SlotNumber = 1;
            _MountType = EquipmentMount.MountType.Horse;
        }
    }
}
