/*
 * Describes what fills a hero's equipment slot, in two forms. The save form stores only the
 * equipment ID, a count and the slot positions the item occupies. The runtime form holds the
 * equipment data resolved through EquipmentInventoryMgr. Each form has a constructor that builds
 * it from the other.
 */
using System.Collections.Generic;
using UnityEngine;
using Mivador;
using Unity.VisualScripting;
using System;


namespace LORVIRA.Equipment
{
    /// <summary>
    /// 装备槽数据
    /// </summary>
    [Serializable]
    [InspectableAttribute]
    public class EquipmentHeroSlotSaveData
    {
        /***当前槽所在装备ID***/
        [InspectableAttribute]
        public string EquipmentID;
        /***装备影响自定义数据集***/
        [NonSerialized]
        public EquipEffectData CustomData;

        [InspectableAttribute]
        public int EquipmentCount;
        /***装备所在槽占位符数据集***/
        [InspectableAttribute]
        public List<PlaceHolderData> PlaceHolderDatas = new List<PlaceHolderData>();

        public EquipmentHeroSlotSaveData()
        {

        }

        public EquipmentHeroSlotSaveData(EquipmentHeroSlotData slot_data)
        {
            // The new save gets its own list but shares the PlaceHolderData objects, since they
            // are class instances; changing one changes both.
            EquipmentID = slot_data.EquipmentData.EquipmentID;
            PlaceHolderDatas.AddRange(slot_data.PlaceHolderDatas);
            EquipmentCount = slot_data.EquipmentCount;
        }

        public EquipmentHeroSlotSaveData(EquipmentBaseData equipment_data,int start_index,int count)
        {
            EquipmentID = equipment_data.EquipmentID;
            List<PlaceHolderData> list_placeholder_datas = new List<PlaceHolderData>();
            // One placeholder is made per SlotNumber, numbered upward from start_index. Example:
            // SlotNumber 2 and start_index 3 give (SlotType, 3) and (SlotType, 4).
            for (int i = 0; i < equipment_data.SlotNumber; i++)
            {
                list_placeholder_datas.Add(new PlaceHolderData(equipment_data.SlotType,start_index + i));
            }
            PlaceHolderDatas.AddRange(list_placeholder_datas);
            EquipmentCount = count;
        }


        [System.Serializable]
        public class PlaceHolderData
        {
            public EquipmentBase.EquipmentSlotType HolderSlotType;
            public int HolderSlotIndex;

            public PlaceHolderData()
            {

            }

            public PlaceHolderData(EquipmentBase.EquipmentSlotType slot_type,int slot_index)
            {
                HolderSlotType = slot_type;
                HolderSlotIndex = slot_index;
            }
        }
    }


    [Serializable]
    [InspectableAttribute]
    public class EquipmentHeroSlotData
    {
        /***当前槽所在装备***/
        [InspectableAttribute]
        public EquipmentBaseData EquipmentData =null;

        [InspectableAttribute]
        public int EquipmentCount;
        /***装备所在槽占位符数据集***/
        public List<EquipmentHeroSlotSaveData.PlaceHolderData> PlaceHolderDatas = new List<EquipmentHeroSlotSaveData.PlaceHolderData>();

        public EquipmentHeroSlotData()
        {

        }

        public EquipmentHeroSlotData(EquipmentHeroSlotSaveData slot_save_data)
        {
            // Without a manager, the slot keeps its defaults: null data, a count of 0 and no
            // placeholders.
            if(null != EquipmentInventoryMgr.current)
            {
                EquipmentData = EquipmentInventoryMgr.current.FindEquipmentFromDB(slot_save_data.EquipmentID);
                PlaceHolderDatas.AddRange(slot_save_data.PlaceHolderDatas);
                EquipmentCount = slot_save_data.EquipmentCount;
            }
        }

    }
}
