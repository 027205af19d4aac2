/*
 * Stores one waypoint or route as grid cells, plus a colour index and links to its visualizer and
 * UI item. GetRoute turns the cells into world positions, using only the first cell for a
 * waypoint.
 */
using System;
using System.Collections.Generic;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    /// <summary>
    /// 航点/航线管理类，记录正在编辑中的名称/UUID以及航点/航线
    /// </summary>
    [Serializable]
    [IncludeInSettings(true)]
    public class CustomWaypointRouteData
    {
        public String Name = "";
        public String ID = "";
        public bool IsRoute = false;
        public bool IsLoop = false;
        /// <summary>
        /// Looping takes effect only for a route; a waypoint with IsLoop set still reports false.
        /// </summary>
        public bool Loop => IsLoop && IsRoute;

        [HideInInspector]
        public int ColorID = 0;
        /// <summary>
        /// ColorID is clamped into the preference colour list, so 9 with five colours picks index
        /// 4.
        /// </summary>
        public Color PreviewColor { get
            {
                List<Color> l = MapEditPreferencesBase<MapEditPreferences>.DefaultPreference.ListWaypointRouteColors;
                var idx = Mathf.Clamp(ColorID, 0, l.Count - 1);
                return l[idx];
            } }

        public List<Vector3Int> ListRoutePoints = new List<Vector3Int>();

        [NonSerialized]
        public MapEditWaypointVisualizer Visualizer;
        [NonSerialized]
        public UI.IUIRouteItem UIItem;


        public CustomWaypointRouteData()
        {
        }


        /// <summary>
        /// The point list is copied, while the visualizer and UI item stay shared with the
        /// original.
        /// </summary>
        public CustomWaypointRouteData Duplicate()
        {
            var result = MemberwiseClone() as CustomWaypointRouteData;
            result.ListRoutePoints = new List<Vector3Int>();
            result.ListRoutePoints.AddRange(ListRoutePoints);
            result.Visualizer = Visualizer;
            result.UIItem = UIItem;
            return result;
        }

        public void SetDefaultName()
        {
            if (IsRoute)
            {
                Name = "New Route";
            }
            else
            {
                Name = "New Waypoint";
            }
        }

        /// <summary>
        /// Returns an empty list for a null or empty point list, and at most one position when the
        /// object is a waypoint.
        /// </summary>
        public List<Vector3> GetRoute()
        {
            List<Vector3> waypoints = new List<Vector3>();
            if (ListRoutePoints != null)
            {
                foreach (var point in ListRoutePoints)
                {
                    waypoints.Add(GameUtility.GridIndex2PositionV3(point));
                    // only first one required in not a route.
                    if (!IsRoute)
                    {
                        break;
                    }
                }
            }
            return waypoints;
        }
    }
}
