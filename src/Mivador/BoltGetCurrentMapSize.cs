/*
 * Visual Scripting unit that exposes the loaded map's floor size on two output ports: a cell
 * count, and the same size converted to a world-space Vector3. Both values are computed when a
 * port is read. DoAction does nothing.
 */
using Newtonsoft.Json;

using UnityEngine;

using Unity.VisualScripting;

namespace Mivador
{
	[UnitCategory("游戏")]
    [UnitTitle("获取地图尺寸")]
    [UnitSubtitle("获取当前加载地图的长宽高")]
    [TypeIcon(typeof(IUnit))]

    public class BoltGetCurrentMapSize : BoltCustomSimpleUnit
    {

        [DoNotSerialize]
        [PortLabel("地图尺寸")]
        public ValueOutput MapSize { get; private set; }

        [DoNotSerialize]
        [PortLabel("地图尺寸（格数）")]
        public ValueOutput GridSize { get; private set; }
        
        protected override void CustomDefinition()
        {
            MapSize = base.ValueOutput<Vector3>("MapSize", (flow) => GetMapSize(flow));
            GridSize = base.ValueOutput<Vector3Int>("GridSize", (flow) => GetMapGridSize(flow));
        }

        protected override void DoAction(Flow flow)
        {
        }

        protected Vector3 GetMapSize(Flow flow)
        {
            // Derived from the grid count on every read, so both outputs come from the same map
            // data.
            return GameUtility.GridIndex2PositionV3(this.GetMapGridSize(flow));
        }

        protected Vector3Int GetMapGridSize(Flow flow)
        {
            if (TestTiledMapEdit.current != null)
            {
                // Zero when there is no active map editor or it has no current map data.
                return TestTiledMapEdit.current.CurrentMapData?.FloorSize ?? Vector3Int.zero;
            }
            return Vector3Int.zero;
        }
    }
}
