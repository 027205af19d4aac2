/*
 * Two ScriptableObject assets that are created from the editor's Create menu. One lists icon
 * sprites by ID, and the other lists key-point entries, each an icon with a combat title. Each
 * asset turns its list into a dictionary keyed by IconID for lookup by ID.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;

namespace Mivador.UI
{
    [System.Serializable]
    [CreateAssetMenu(fileName = "IconDataBase_NewIconData", menuName = "LORVIRA/界面_UI/数据_Data/图标库_IconDataBase", order = 0)]
    public class IconDataBase : ScriptableObject
    {
        public List<IconData> DataList = new List<IconData>();

        /// <summary>
        /// A null list gives an empty dictionary. When two entries share an IconID, the later one
        /// in the list wins.
        /// </summary>
        public Dictionary<string, Sprite> GenerateDictFromDataList()
        {
            Dictionary<string, Sprite> return_dict = new Dictionary<string, Sprite>();

            if (this.DataList == null) { return return_dict; }

            foreach (IconData each_data in this.DataList)
            {
                return_dict[each_data.IconID] = each_data.IconSprite;
            }

            return return_dict;
        }
    }

    [System.Serializable]
    public class IconData
    {
        [SpritePreview()]
        public Sprite IconSprite;
        public string IconID = string.Empty;
    }

    [System.Serializable]
    [CreateAssetMenu(fileName = "KeyPointDataBase_NewKeyPointData", menuName = "LORVIRA/界面_UI/数据_Data/关键点数据库_KeyPointData", order = 1)]
    public class MatchResultKeyPointDataBase : ScriptableObject
    {
        public List<KeyPointData> DataList = new List<KeyPointData>();

        /// <summary>
        /// Follows the same rules as the icon lookup: a null list gives an empty dictionary, and a
        /// repeated IconID keeps the last entry.
        /// </summary>
        public Dictionary<string, KeyPointData> GenerateDictFromDataList()
        {
            Dictionary<string, KeyPointData> return_dict = new Dictionary<string, KeyPointData>();

            if (this.DataList == null) { return return_dict; }

            foreach (KeyPointData each_data in this.DataList)
            {
                return_dict[each_data.IconID] = each_data;
            }

            return return_dict;
        }
    }

    [System.Serializable]
    public class KeyPointData : IconData
    {
        public MatchResultData.CombatTitle TitleType;
    }
}
