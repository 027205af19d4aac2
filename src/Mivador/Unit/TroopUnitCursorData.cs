/*
 * Holds the cursor textures and hotspots for one unit type and turns the serialised list into a
 * lookup by cursor type. CursorCurrent keeps one of these per unit type and asks it for the cursor
 * of a given kind.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
namespace Mivador.Unit
{
    public class TroopUnitCursorData : MonoBehaviour
    {
        public TroopUnit.TroopUnitTypeEnum UnitType;
        public List<CursorData> ListData = new List<CursorData>();
        readonly Dictionary<CursorDataTypeEnum, CursorData> m_dict = new Dictionary<CursorDataTypeEnum, CursorData>();

        void Awake()
        {
            Init();
        }


        /// <summary>
        /// A later entry with the same CursorType replaces an earlier one, and null entries are
        /// skipped. CursorCurrent calls this directly on components of a prefab it never
        /// instantiates, where Awake does not run.
        /// </summary>
        public void Init()
        {
            foreach (var item in ListData)
            {
                if (item != null)
                {
                    m_dict[item.CursorType] = item;
                }
            }
        }

        /// <summary>
        /// Returns null when no cursor of that type is configured.
        /// </summary>
        public CursorData GetCursor(CursorDataTypeEnum cursorType)
        {
            CursorData value;
            if (!m_dict.TryGetValue(cursorType, out value))
            {
                return null;
            }
            return value;
        }

    }

    [Serializable]
    public class CursorData
    {
        public CursorDataTypeEnum CursorType;
        public Texture2D Cursor;
        public Vector2 Hotspot;
    }
}
