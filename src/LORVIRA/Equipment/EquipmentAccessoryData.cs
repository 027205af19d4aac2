/*
 * Accessory equipment data assets: a base accessory class that adds an accessory type to the
 * shared equipment fields, and a flag asset that presets its own defaults. The accessory type
 * becomes the middle part of the equipment ID.
 */
using Mivador.Unit;
using UnityEngine;
using static LORVIRA.Equipment.EquipmentBase;

namespace LORVIRA.Equipment
{
    public class EquipmentAccessoryData : EquipmentBaseData, IEquipmentAccessory
    {
        [Header("宝物参数")]
        [SerializeField] protected EquipmentAccessory.AccessoryType _AccessoryType; //类型

        /// <summary>
        /// Joins the first listed type, the accessory type and the unique mark with underscores;
        /// for example Type [Accessory], AccessoryType Follower and mark "Accessory123" give
        /// "Accessory_Follower_Accessory123".
        /// </summary>
        public override string EquipmentID => (Type.Count == 0 ? EquipmentBase.EquipmentType.Undefine.ToString() : Type[0].ToString()) + "_" + AccessoryType.ToString() + "_" + EquipmentUniqueMark;
        public override void GenerateEquipmentUniqueMark()
        {
            // A mark is only generated when it is exactly the empty string, so an existing mark is
            // never overwritten and a null mark is left as it is.
            if (_EquipmentUniqueMark == string.Empty)
            {
                _EquipmentUniqueMark = EquipmentBase.EquipmentType.Accessory.ToString() + this.GetInstanceID().ToString();
            }
        }
        public EquipmentAccessory.AccessoryType AccessoryType => _AccessoryType;

        public override void Reset()
        {
            base.Reset();
        }
    }

    [CreateAssetMenu(fileName = "Equipment_Accessory_Flah_NewFlag", menuName = "LORVIRA/装备_Equipment/宝物_Accessory/军旗_Flag", order = 0)]
    public class EquipmentAccessoryData_Flag : EquipmentAccessoryData
    {
        /// <summary>
        /// Calling Reset from the constructor means a freshly created flag asset already holds the
        /// flag defaults.
        /// </summary>
        public EquipmentAccessoryData_Flag()
        {
            Reset();
        }
        public override void Reset()
        {
            // The base Reset clears the type list first, so the Add below leaves a single
            // Accessory entry even after repeated resets.
            base.Reset();
            _EquipmentName = "新军旗";
            _Description = "添加一名旗手到队伍中，鼓舞士气";
            _Type.Add(EquipmentType.Accessory);
            _SlotType = EquipmentSlotType.Accessory;
            _SlotNumber = 1;
            _AccessoryType = EquipmentAccessory.AccessoryType.Follower;
        }
    }
}
