/*
 * Holds one saved process and makes deep copies of it whose unit pointers refer to the copied
 * units. Duplicate copies the trigger, units and locals, then has each copied unit rebuild its
 * references against the new container; UpdateMapping asks each unit to refresh its pointers
 * against this container.
 */
using System;
using System.Collections.Generic;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    /// <summary>
    /// 一個藍圖的存檔資料。
    /// </summary>
    [Serializable]
    public class LogicUnitProcessSaveData
    {
        /// <summary>
        /// 藍圖的名稱。
        /// </summary>
        public string ProcessName;

        /// <summary>
        /// 藍圖的觸發器。
        /// </summary>
        public LogicTriggerSaveData ProcessTrigger;

        /// <summary>
        /// 藍圖裡所有邏輯單位的列表。
        /// </summary>
        public List<LogicUnitSaveData> ListLogicUnits;

        /// <summary>
        /// 藍圖內全域參數的列表。
        /// </summary>
        public List<ParamUnitSaveData> ListLocalParams;

        /// <summary>
        /// Starting with a trigger and empty lists lets Duplicate and the instantiator iterate
        /// without null checks.
        /// </summary>
        public LogicUnitProcessSaveData()
        {
            ProcessTrigger = new LogicTriggerSaveData();

            ListLocalParams = new List<ParamUnitSaveData>();
            ListLogicUnits = new List<LogicUnitSaveData>();
        }

        /// <summary>
        /// 傳回此 Class 內所有成員的深層複製物件。
        /// </summary>
        /// <returns></returns>
        public LogicUnitProcessSaveData Duplicate()
        {
            var newData = new LogicUnitProcessSaveData();
            newData.ProcessName = ProcessName;
            newData.ProcessTrigger = ProcessTrigger.Duplicate();
            foreach (var unitData in ListLogicUnits)
            {
                newData.ListLogicUnits.Add(unitData.Duplicate());
            }
            foreach (var varData in ListLocalParams)
            {
                newData.ListLocalParams.Add(varData.Duplicate());
            }
            // This runs only after every unit is copied, so references can resolve to any copied
            // unit rather than the originals.
            foreach (var unitData in newData.ListLogicUnits)
            {
                unitData.RebuildReference(newData);
            }
            return newData;
        }

        /// <summary>
        /// 更新參照的索引值。
        /// </summary>
        public void UpdateMapping()
        {
            foreach (var unitData in ListLogicUnits)
            {
                unitData.UpdatePointer(this);
            }
        }
    }
}
