using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    /// <summary>
    /// 一個或一組 AI 指令的設定。
    /// </summary>
    [Serializable]
    public class MapEditAIUnitSetSaveData
    {
        /// <summary>
        /// 此 AI 設定在 UI 中的選項物件。
        /// </summary>
        [NonSerialized]
        public UI.UI_MapEditAIManagement_AIItem UIItem;

        /// <summary>
        /// 是否為指揮能力。
        /// </summary>
        public bool IsAbility;
        /// <summary>
        /// AI 設定檔的名稱。
        /// </summary>
        public string AISetName;
        /// <summary>
        /// AI 設定檔的ID，一般用於設定切換。
        /// </summary>
        public string AISetID;
        /// <summary>
        /// Icon圖片 Index。
        /// </summary>
        public int IconID;
        /// <summary>
        /// 背景顏色 Index。
        /// </summary>
        public int ColorID;
        /// <summary>
        /// 由資料取得的 Icon 圖片。
        /// </summary>
        public Sprite SetIcon
        {
            get
            {
                var pref = MapEditPreferencesBase<MapEditPreferences>.DefaultPreference;
                var listIcons = pref.ListAIIconSprites;
                // Ability sets read from their own icon list, so the same IconID can show a
                // different sprite depending on IsAbility.
                if (IsAbility) listIcons = pref.ListAIIconSprites_Ability;
                // Clamping keeps a stale or out-of-range IconID from throwing: -1 maps to 0, and
                // 99 on a 10-entry list maps to 9. An empty list still throws, because the bound
                // becomes -1.
                int idx = Mathf.Clamp(IconID, 0, listIcons.Count - 1);
                return listIcons[idx];
            }
        }
        /// <summary>
        /// 由資料取得的 Icon 背景顏色。
        /// </summary>
        public Color SetColor
        {
            get
            {
                var pref = MapEditPreferencesBase<MapEditPreferences>.DefaultPreference;
                var listColors = pref.ListAIIconColors;
                // ColorID is clamped the same way as IconID, so at least one colour must be
                // configured.
                int idx = Mathf.Clamp(ColorID, 0, listColors.Count - 1);
                return listColors[idx];
            }
        }

        /// <summary>
        /// AI 指揮自身的列表。
        /// </summary>
        public List<MapEditAIUnitSaveData> ListAllAI = new List<MapEditAIUnitSaveData>();

        /// <summary>
        /// 切換指揮 AI 設定檔的列表。
        /// </summary>
        public List<MapEditAISwitcherSaveData> ListSwitchers = new List<MapEditAISwitcherSaveData>();

        /// <summary>
        /// Deep copy: MemberwiseClone carries the scalar fields and the non-serialized UIItem
        /// reference, then both lists are rebuilt so the copy never shares entries with the source.
        /// </summary>
        public MapEditAIUnitSetSaveData Duplicate()
        {
            var newData = MemberwiseClone() as MapEditAIUnitSetSaveData;

            newData.ListAllAI = new List<MapEditAIUnitSaveData>();
            newData.ListSwitchers = new List<MapEditAISwitcherSaveData>();
            foreach (var unit in this.ListAllAI)
            {
                newData.ListAllAI.Add(unit.Duplicate());
            }
            foreach (var unit in this.ListSwitchers)
            {
                newData.ListSwitchers.Add(unit.Duplicate());
            }
            return newData;
        }
    }
    /// <summary>
    /// 單一條 AI 指令的設定。
    /// </summary>
    [Serializable]
    public class MapEditAIUnitSaveData
    {
        /// <summary>
        /// AI 指令物件 prefab 的名稱。
        /// </summary>
        public string UnitID = "";

        /// <summary>
        /// AI 指令用的參數。
        /// </summary>
        public List<ParamUnitSaveData> ListParams = new List<ParamUnitSaveData>();

        /// <summary>
        /// 傳回此 Class 所有成員以深層複製的複製物件。
        /// </summary>
        /// <returns></returns>
        public MapEditAIUnitSaveData Duplicate()
        {
            // MemberwiseClone would share ListParams with the source, so the list is replaced and
            // each parameter duplicated before returning.
            var newData = MemberwiseClone() as MapEditAIUnitSaveData;

            newData.ListParams = new List<ParamUnitSaveData>();
            // 複製所有參數
            foreach (var paramData in this.ListParams)
            {
                newData.ListParams.Add(paramData.Duplicate());
            }
            return newData;
        }

        /// <summary>
        /// 傳入一個既有的 AI 指令物件，並為自己複製一份。
        /// </summary>
        /// <param name="data"></param>
        public void LoadFrom(MapEditAIUnitSaveData data)
        {
            if (data == null) return;

            UnitID = data.UnitID;

            ListParams.Clear();
            foreach (var paramData in data.ListParams)
            {
                ListParams.Add(paramData.Duplicate());
            }
        }
    }

    /// <summary>
    /// 切換 AI 指令的指令設定。
    /// </summary>
    [Serializable]
    public class MapEditAISwitcherSaveData : MapEditAIUnitSaveData
    {
        /// <summary>
        /// 切換 AI 指令的目標。
        /// </summary>
        public string SwitchTarget = "";

        /// <summary>
        /// This hides the base Duplicate rather than overriding it, so a call through a
        /// MapEditAIUnitSaveData reference runs the base version. MemberwiseClone still returns the
        /// runtime type, so SwitchTarget is carried either way.
        /// </summary>
        public new MapEditAISwitcherSaveData Duplicate()
        {
            var newData = MemberwiseClone() as MapEditAISwitcherSaveData;

            newData.ListParams = new List<ParamUnitSaveData>();
            // 複製所有參數
            foreach (var paramData in this.ListParams)
            {
                newData.ListParams.Add(paramData.Duplicate());
            }
            return newData;
        }

        /// <summary>
        /// 傳入一個既有的切換 AI 指令物件，並為自己複製一份。
        /// </summary>
        /// <param name="data"></param>
        public new void LoadFrom(MapEditAISwitcherSaveData data)
        {
            if (data == null) return;

            base.LoadFrom(data);
            SwitchTarget = data.SwitchTarget;
        }
    }
}
