using UnityEngine;

namespace Mivador
{
    /// <summary>
    /// 單基地地圖編輯器暫存資料。編輯器用這個物件載入一個選兵地圖的 SaveData。
    /// </summary>
    [CreateAssetMenu(menuName = "Utilities/Editor AI Save Data")]
    public class MapEditAIScriptable : ScriptableObject
    {
        /// <summary>
        /// 初始化 Editor 用的暫存資料。
        /// 編輯器需要一個資料集合進行運作，此為編輯器最高層級的資料集合。
        /// </summary>
        public MapEditTroopAISaveData _Data;

        /// <summary>
        /// 這個資料是否為快取。
        /// </summary>
        [HideInInspector]
        public bool IsCache;

        /// <summary>
        /// 這個地圖 Editor 最高層級的資料。
        /// </summary>
        public MapEditTroopAISaveData Data
        {
            // A non-cache asset hands out a duplicate, so edits never write back into the asset; a
            // cache asset returns the live data.
            get
            {
                if (IsCache == false)
                {
                    return _Data.Duplicate();
                }
                return _Data;
            }
        }
    }
}
