using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    /// <summary>
    /// 單基地地圖編輯器暫存資料。編輯器用這個物件載入一個選兵地圖的 SaveData。
    /// </summary>
    [CreateAssetMenu(menuName = "Utilities/Editor AI Param Save Data")]
    public class MapEditAIParamScriptable : ScriptableObject
    {
        /// <summary>
        /// AI 的狀態閱書。
        /// </summary>
        public List<ItemState> ListStates;

        /// <summary>
        /// AI 的狀態。
        /// 為了方便除錯，Mivador 引擎用的格式沒辦法使用 Dictionary，
        /// 因此另外使用此類別模擬。
        /// </summary>
        [Serializable]
        public class ItemState
        {
            /// <summary>
            /// AI 的狀態名稱。
            /// </summary>
            public string StateName;

            /// <summary>
            /// AI 的部隊集合。
            /// </summary>
            public List<ItemUnit> ListUnits;
        }

        /// <summary>
        /// Unit 的紀錄。
        /// 為了方便除錯，Mivador 引擎用的格式沒辦法使用 Dictionary，
        /// 因此另外使用此類別模擬。
        /// </summary>
        [Serializable]
        public class ItemUnit
        {
            /// <summary>
            /// Unit 的名稱。
            /// </summary>
            public string UnitObjectName;

            /// <summary>
            /// Unit 的參數集合。
            /// </summary>
            public List<ItemParam> ListParams;
        }

        /// <summary>
        /// AI 參數的紀錄。
        /// 為了方便除錯，Mivador 引擎用的格式沒辦法使用 Dictionary，
        /// 因此另外使用此類別模擬。
        /// </summary>
        [Serializable]
        public class ItemParam
        {
            /// <summary>
            /// 變數名稱。
            /// </summary>
            public string ParamName;
            /// <summary>
            /// 值。
            /// </summary>
            public string ParamValue;
        }
    }
}
