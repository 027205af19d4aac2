/*
 * Visual Scripting unit that looks up routes or waypoints saved with the current map, by name or
 * by ID. Two inspector settings pick the data kind and the key type. The lookup runs against the
 * active map editor whenever the result port is read, and DoAction does nothing.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

using UnityEngine;

using Unity.VisualScripting;

namespace Mivador
{
	[UnitCategory("游戏")]
    [UnitTitle("(Get) 根据名称/ID获取路径/目标点")]
    [UnitSubtitle("根据名称/ID获得地图存档中的路径/目标点")]
    [TypeIcon(typeof(IUnit))]

    public class BoltGetRouteData : BoltCustomSimpleUnit
    {

        public enum EnumRouteType
        {
            Route, Waypoint
        }
        public enum EnumNameType
        {
            Name, ID
        }


        /// <summary>
        /// Header setting chosen in the graph editor, not a port, so it cannot change at runtime
        /// through a connection.
        /// </summary>
        [UnitHeaderInspectable("获取类型")]
        [Inspectable]
        public EnumRouteType RouteType { get; set; } = EnumRouteType.Route;
        /// <summary>
        /// Decides whether RouteName holds a name or an ID. This also decides how many entries can
        /// come back.
        /// </summary>
        [UnitHeaderInspectable("参数类型")]
        [Inspectable]
        public EnumNameType InputType { get; set; } = EnumNameType.Name;

        [DoNotSerialize]
        [PortLabel("(string)路径名称/ID")]
        public ValueInput RouteName { get; private set; }

        [DoNotSerialize]
        [PortLabel("结果列表")]
        public ValueOutput RouteData { get; private set; }


        protected override void CustomDefinition()
        {
            RouteName = base.ValueInput<string>("RouteName", "");
            RouteData = base.ValueOutput<List<CustomWaypointRouteData>>("RouteData", (flow) => this.GetRoute(flow));
        }

        protected override void DoAction(Flow flow)
        {
        }

        /// <summary>
        /// A new list is built on every read of the output, so callers can modify it without
        /// affecting later reads.
        /// </summary>
        protected List<CustomWaypointRouteData> GetRoute(Flow flow)
        {
            string M_strRouteKey = flow.GetValue<string>(RouteName);
            TestTiledMapEdit M_edit = TestTiledMapEdit.current;
            List<CustomWaypointRouteData> M_dat = new ();
            // With no active map editor, the result is an empty list.
            if (M_edit != null)
            {
                switch(InputType)
                {
                    case EnumNameType.Name:
                        {
                            switch (RouteType)
                            {
                                case EnumRouteType.Route:
                                    {
                                        // A name lookup adds every match. Example: two routes
                                        // share the name "A", so the list has two entries.
                                        M_dat.AddRange(M_edit.GetRouteFromName(M_strRouteKey));
                                        break;
                                    }
                                case EnumRouteType.Waypoint:
                                    {
                                        M_dat.AddRange(M_edit.GetWaypointFromName(M_strRouteKey));
                                        break;
                                    }
                            }
                            break;
                        }
                    case EnumNameType.ID:
                        {
                            switch (RouteType)
                            {
                                case EnumRouteType.Route:
                                    {
                                        // An ID lookup adds exactly one entry, whatever the editor
                                        // returns for that ID. The list therefore always has one
                                        // element in ID mode.
                                        M_dat.Add(M_edit.GetRouteFromID(M_strRouteKey));
                                        break;
                                    }
                                case EnumRouteType.Waypoint:
                                    {
                                        M_dat.Add(M_edit.GetWaypointFromID(M_strRouteKey));
                                        break;
                                    }
                            }
                            break;
                        }
                }
            }
            return M_dat;
        }
    }
}
