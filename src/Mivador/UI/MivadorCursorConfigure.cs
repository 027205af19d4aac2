/*
 * Declares the cursor entries set in the Inspector and registers them with CursorMgr during Awake.
 * The category is the configured name, or the GameObject's name when that is empty. MivadorCursor
 * later looks these entries up.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.UI
{
    [System.Serializable]
    public class CursorData
    {
        public string       Mode;
        public Texture2D    Cursor;
        public Vector2      HotSpot;
    }

    public class MivadorCursorConfigure : MonoBehaviour
    {
        [Header("if null, gameobject's name will be used as category name")]
        public string CategoryName;
        public List<CursorData> ListData = new List<CursorData>();

        void Awake()
        {
            if (string.IsNullOrEmpty(CategoryName))
            {
                CategoryName = this.gameObject.name;
            }

            // AddCursor ignores null entries. When two entries share a Mode, the later one in the
            // list wins.
            foreach (var dt in ListData)
            {
                CursorMgr.shared.AddCursor(CategoryName, dt);
            }
        }

        void Start()
        {

        }
    }
}
