/*
 * An inspector test tool that replaces one hero's equipment slots in the current game save.
 * TestSetHeroEquipmentSlotData converts each serialized slot entry into a save record and passes
 * the list to SetHeroEquipmentSlotData.
 */
using System.Collections.Generic;
using UnityEngine;
using Mivador;

namespace LORVIRA.Equipment
{
    public class TestHeroEquipment : MonoBehaviour
    {
        [ContextMenuItem("Set Troop Equipment Slot Data", "TestSetHeroEquipmentSlotData")]
        public int TestHeroIndex;
        public EquipmentHeroSlotData[] TestEquipmentHeroSlotSaveData;

        public void TestSetHeroEquipmentSlotData()
        {
            // Set game save in Equipment Manager
            List<EquipmentHeroSlotSaveData> equipment_data_list = new List<EquipmentHeroSlotSaveData>();
            foreach (var data in TestEquipmentHeroSlotSaveData)
            {
                EquipmentHeroSlotSaveData save_data = new EquipmentHeroSlotSaveData(data);
                equipment_data_list.Add(save_data);
            }
            SetHeroEquipmentSlotData(TestHeroIndex, equipment_data_list);
        }

        public void SetHeroEquipmentSlotData(int index, List<EquipmentHeroSlotSaveData> equipment_save_data)
        {
            GameSaveSlot game_save = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot;

            // Valid indices run from 0 to Count - 1; with three heroes, 3 is rejected and nothing
            // changes.
            if (index < 0 || index > game_save.ListHeroes.Count - 1) { Debug.LogError("Invalid Hero Index!"); return; }

            HeroSaveData save_data = game_save.ListHeroes[index];
            // Clearing before AddRange replaces the hero's slots instead of merging them, and only
            // the in-memory save object changes here.
            save_data.EquipmentSlotSaveDatas.Clear();
            save_data.EquipmentSlotSaveDatas.AddRange(equipment_save_data);
        }
    }
}
