/*
 * A singleton registry of cursor data keyed by "mode@category". AddCursor stores an entry and
 * Cursor looks one up, returning null when no entry is there.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.UI
{
    public class CursorMgr : Singleton<CursorMgr>
    {
        Dictionary<string, CursorData> _dictCache = new Dictionary<string, CursorData>();
        private CursorMgr()
        {

        }

        public void AddCursor(string CategoryName, CursorData data)
        {
            if (data == null || string.IsNullOrEmpty(CategoryName))
            {
                return;
            }

            // A mode of "Friend" under category "Relation" gives the key "Friend@Relation". A
            // second add with the same key replaces the first.
            var tarKey = data.Mode + "@" + CategoryName;
            _dictCache[tarKey] = data;
        }

        public CursorData Cursor(string CategoryName, string mode)
        {
            var tarKey = mode + "@" + CategoryName;

            CursorData tarData = null;

            _dictCache.TryGetValue(tarKey, out tarData);
            return tarData;
        }
    }
}
