/*
 * Holds editor preference lists that are set in the inspector, and in Init indexes them into
 * lookup dictionaries keyed by tile-group name and by filter group ID. Init walks, in turn, the
 * single-tile list, the hidden list, the custom icon list and the two filter lists. It creates one
 * MapEditBrushProperty per tile-group name the first time any list mentions that name, and each
 * later list sets flags or adds filter IDs on that same object. The dictionaries are not
 * serialized, so they are null until Init runs, and each Init call rebuilds them from scratch.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    [CreateAssetMenu(menuName = "Utilities/Editor Preferences")]
    [DefaultLocation("Preferences/EditorPreferences")]
    public class MapEditPreferences : MapEditPreferencesBase<MapEditPreferences>
    {
        [Header("路径点颜色列表")]
        public List<Color> ListWaypointRouteColors;

        [Header("AI模块颜色列表")]
        public List<Color> ListAIIconColors;

        [Header("AI模块图标列表")]
        public List<Sprite> ListAIIconSprites;

        [Header("AI模块图标列表 技能页")]
        public List<Sprite> ListAIIconSprites_Ability;




        [Header("笔刷界面")]
        [Header("顶部标签过滤")]
        public List<ItemTileGroupFilter> ListFilter1;
        /// <summary>
        /// Init does not read this flag or Filter2AllowMultiSelect.
        /// </summary>
        public bool Filter1AllowMultiSelect = true;
        [Header("左侧标签过滤")]
        public List<ItemTileGroupFilter> ListFilter2;
        public bool Filter2AllowMultiSelect = true;



        [Header("笔刷设置")]
        public List<string> ListSingleTileGroups;
        public List<string> ListHiddenTileGroups;
        public List<ItemTileGroupCustomIcon> ListTileGroupIcon;

        /// <summary>
        /// Marked NonSerialized so Unity does not keep them in the asset; they stay null until Init
        /// has built them.
        /// </summary>
        [System.NonSerialized]
        public Dictionary<string, EnumMapEditBrushType> DictBrushTypes;
        [System.NonSerialized]
        public Dictionary<string, MapEditBrushProperty> DictBrushProperties;

        [System.NonSerialized]
        public Dictionary<string, ItemTileGroupFilter> DictFilter1;
        [System.NonSerialized]
        public Dictionary<string, ItemTileGroupFilter> DictFilter2;


        [Header("初始设置")]
        public Vector3Int MinMapScale = new Vector3Int(2, 2, 2);
        public Vector3Int MaxMapScale = new Vector3Int(30, 10, 30);

        public override void Init()
        {

            // Fresh dictionaries on every call, so names removed from the lists since the last
            // Init do not linger.
            DictBrushTypes = new Dictionary<string, EnumMapEditBrushType>();
            DictBrushProperties = new Dictionary<string, MapEditBrushProperty>();

            DictFilter1 = new Dictionary<string, ItemTileGroupFilter>();
            DictFilter2 = new Dictionary<string, ItemTileGroupFilter>();


            foreach (var item in ListSingleTileGroups)
            {
                // A name listed twice ORs the Single flag in again, which leaves the value
                // unchanged, so duplicates in this list do no harm.
                if (DictBrushTypes.ContainsKey(item))
                    DictBrushTypes[item] |= EnumMapEditBrushType.Single;
                else
                    DictBrushTypes.Add(item, EnumMapEditBrushType.Single);

                // Every loop below repeats this create-if-missing step, so a name that appears in
                // several lists ends with one shared property object carrying all of its flags.
                if (!DictBrushProperties.ContainsKey(item))
                    DictBrushProperties.Add(item, new MapEditBrushProperty());

                DictBrushProperties[item].IsSingle = true;
            }

            foreach (var item in ListHiddenTileGroups)
            {
                if (!DictBrushProperties.ContainsKey(item))
                    DictBrushProperties.Add(item, new MapEditBrushProperty());

                DictBrushProperties[item].IsHidden = true;

            }

            foreach (var item in ListTileGroupIcon)
            {
                if (!DictBrushProperties.ContainsKey(item.TileName))
                    DictBrushProperties.Add(item.TileName, new MapEditBrushProperty());

                // If several icon entries share a TileName, the last one in the list wins.
                DictBrushProperties[item.TileName].GroupIcon = item;
            }

            foreach (var item in ListFilter1)
            {
                foreach (var sub in item.ListTileGroups)
                {
                    if (!DictBrushProperties.ContainsKey(sub))
                        DictBrushProperties.Add(sub, new MapEditBrushProperty());

                    // The HashSet keeps each group ID once, even when a tile group is listed twice
                    // in the same filter.
                    DictBrushProperties[sub].ListFilter1.Add(item.GroupID);
                }
                // Add throws on a repeated GroupID, for example two filters both left at the
                // constructor's "ALL", and that stops Init before the later lists are indexed.
                DictFilter1.Add(item.GroupID, item);
            }

            foreach (var item in ListFilter2)
            {
                foreach (var sub in item.ListTileGroups)
                {
                    if (!DictBrushProperties.ContainsKey(sub))
                        DictBrushProperties.Add(sub, new MapEditBrushProperty());

                    DictBrushProperties[sub].ListFilter2.Add(item.GroupID);
                }
                DictFilter2.Add(item.GroupID, item);
            }


        }
    }

    /// <summary>
    /// A tag-style filter group; a new instance starts with GroupID "ALL", and ListTileGroups names
    /// the tile groups that Init tags with this GroupID.
    /// </summary>
    [System.Serializable]
    public class ItemTileGroupFilter
    {
        public string GroupID;
        public string GroupName;
        public Sprite GroupIcon;
        public List<string> ListTileGroups;
        public ItemTileGroupFilter()
        {
            GroupID = "ALL";
            GroupName = "TilesGroup_All";
        }
    }


    /// <summary>
    /// Links a tile-group name to a texture; Init attaches the whole entry to that name's property
    /// as GroupIcon.
    /// </summary>
    [System.Serializable]
    public class ItemTileGroupCustomIcon
    {
        public string TileName;
        public Texture2D TileIcon;
    }



    /// <summary>
    /// Per tile-group state assembled by Init; the two sets hold GroupIDs from ListFilter1 and
    /// ListFilter2, and GroupIcon stays null unless an icon entry names the group.
    /// </summary>
    public class MapEditBrushProperty
    {
        public string TileGroup;
        public bool IsSingle;
        public bool IsHidden;
        public HashSet<string> ListFilter1;
        public HashSet<string> ListFilter2;

        public ItemTileGroupCustomIcon GroupIcon;


        public MapEditBrushProperty()
        {
            // The sets are created here so Init can Add to them without null checks.
            ListFilter1 = new HashSet<string>();
            ListFilter2 = new HashSet<string>();
            GroupIcon = null;
        }

    }

}
