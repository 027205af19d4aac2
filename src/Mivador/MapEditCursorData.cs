/*
 * Holds cursor art for the map editor and looks it up by cursor type. Awake copies the serialized
 * list into a dictionary, and GetCursor reads only that dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    /// <summary>
    /// 選兵地圖編輯器滑鼠游標的美術資料。
    /// </summary>
    public class MapEditCursorData : MonoBehaviour
    {
        void Awake()
        {
            Init();
        }

        /// <summary>
        /// 初始化游標。
        /// </summary>
        public void Init()
        {
            // Null entries are skipped and a repeated type keeps the last entry; running Init
            // again adds to the dictionary without clearing it.
            foreach (var data in ListData)
            {
                if (data == null) continue;
                m_dict[data.CursorType] = data;
            }
        }

        /// <summary>
        /// 游標的集合。
        /// </summary>
        public List<EditorCursorData> ListData = new List<EditorCursorData>();

        /// <summary>
        /// Filled only by Init; editing ListData afterwards has no effect until Init runs again.
        /// </summary>
        private Dictionary<EditorCursorDataTypeEnum, EditorCursorData> m_dict
            = new Dictionary<EditorCursorDataTypeEnum, EditorCursorData>();

        /// <summary>
        /// 取得游標資料。
        /// </summary>
        /// <param name="cursorType">游標類別。</param>
        /// <returns>類別的物件。</returns>
        public EditorCursorData GetCursor(EditorCursorDataTypeEnum cursorType)
        {
            EditorCursorData find;
            // Returns null for a type with no entry, including any call before Init has run.
            if (!m_dict.TryGetValue(cursorType, out find))
            {
                return null;
            }
            return find;
        }
    }

    /// <summary>
    /// 選兵地圖編輯器滑鼠游標的美術資料。
    /// </summary>
    [Serializable]
    public class EditorCursorData
    {
        /// <summary>
        /// 游標類別。
        /// </summary>
        public EditorCursorDataTypeEnum CursorType;

        #region 滑鼠游標圖案資料。

        /// <summary>
        /// 一般狀態的游標美術。
        /// </summary>
        public Texture2D CursorNormal;
        /// <summary>
        /// 一般狀態的游標可用區塊。
        /// </summary>
        public Vector2 Hotspot_Normal;

        /// <summary>
        /// 按下狀態的游標美術。
        /// </summary>
        public Texture2D CursorPressed;
        /// <summary>
        /// 按下狀態的游標可用區塊。
        /// </summary>
        public Vector2 Hotspot_Pressed;

        /// <summary>
        /// 停用狀態的游標美術。
        /// </summary>
        public Texture2D CursorDisabled;
        /// <summary>
        /// 停用狀態的游標可用區塊。
        /// </summary>
        public Vector2 Hotspot_Disabled;

        #endregion
    }
}
