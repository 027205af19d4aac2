/*
 * Picks one waypoint or route from the map open in TestTiledMapEdit, either by stored IDs or by
 * names. GetData reads the map editor's current data and never returns null, handing back an empty
 * CustomWaypointRouteData when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    /// <summary>
    /// 路线/航点参数，选择数据导入类
    /// </summary>
    [Serializable]
    [IncludeInSettings(true)]
    public class CustomWaypointParamData
    {
        [NonSerialized]
        public TestTiledMapEdit MapEditor;

        /// <summary>
        /// A negative idx asks for a random pick; any other index wraps by modulo, so idx 7 over
        /// three entries selects entry 1.
        /// </summary>
        public CustomWaypointRouteData GetData(int idx = -1)
        {
            if (MapEditor == null)
            {
                // Falls back to the editor's current instance and keeps it in MapEditor for later
                // calls.
                MapEditor = TestTiledMapEdit.current;
            }
            CustomWaypointRouteData result = null;
            if (MapEditor != null && ListID != null)
            {
                // Empty IDs are removed from the stored list itself, not just skipped, so the list
                // stays shorter after the call.
                ListID.RemoveAll(i => String.IsNullOrEmpty(i));
                if (!ByName)
                {
                    if (MapEditor.CurrentMapData != null && ListID.Count > 0)
                    {
                        if (idx < 0)
                        {
                            idx = GetRandomIdx();
                        }
                        idx = idx % ListID.Count;
                        var key = ListID[idx];
                        if (IsRoute)
                        {
                            // IsRoute decides which dictionary is searched; an ID missing there
                            // leaves result null, which is replaced by an empty object at the end.
                            MapEditor.CurrentMapData.DictRoutes.Dict.TryGetValue(key, out result);
                        }
                        else
                        {
                            MapEditor.CurrentMapData.DictWaypoints.Dict.TryGetValue(key, out result);
                        }
                    }
                }
                else
                {
                    if (MapEditor.CurrentMapData != null && ListID.Count > 0)
                    {
                        // By name, every match for every listed name goes into one list, so a name
                        // shared by several entries raises its chance of being drawn at random.
                        var resultArr = new List<CustomWaypointRouteData>();
                        if (IsRoute)
                        {
                            foreach (var key in ListID)
                            {
                                resultArr.AddRange(MapEditor.GetRouteFromName(key));
                            }
                        }
                        else
                        {
                            foreach (var key in ListID)
                            {
                                resultArr.AddRange(MapEditor.GetWaypointFromName(key));
                            }
                        }

                        if (resultArr.Count > 0)
                        {
                            if (idx < 0)
                            {
                                // Random.Range with ints excludes the upper bound, giving 0 to
                                // Count-1.
                                idx = UnityEngine.Random.Range(0, resultArr.Count);
                            }
                            idx = idx % resultArr.Count;
                            result = resultArr[idx];
                        }
                    }
                }
            }
            if (result == null)
            {
                result = new CustomWaypointRouteData();
            }
            return result;
        }

        /// <summary>
        /// Returns -1 when the list is null or empty; GetData calls it only when entries exist.
        /// </summary>
        public int GetRandomIdx()
        {
            if (ListID != null && ListID.Count > 0)
            {
                return UnityEngine.Random.Range(0, ListID.Count);
            }
            return -1;
        }

        /// <summary>
        /// The ID list is copied so the two objects can be edited separately; the MapEditor
        /// reference is shared.
        /// </summary>
        public CustomWaypointParamData Duplicate()
        {
            var result = MemberwiseClone() as CustomWaypointParamData;
            result.ListID = new List<string>();
            result.ListID.AddRange(ListID);
            return result;
        }
        public bool IsRoute = false;
        public List<string> ListID = new List<string>();

        [HideInInspector]
        public bool ByName = false;
        [HideInInspector]
        public bool RandomSelect = false;
    }
}
