/*
 * Builds a virtual tile. It clears the repeat flags and rotation symmetry before the base build,
 * then marks the tile virtual with the chosen connection type.
 */
using UnityEngine;

namespace Mivador
{
	public class WFCVirtualTileDataSetting : WFCTileDataSetting
	{
		public enum ConnectionTypeEnum
		{
			C3C9,
			C6C12,
			TOPBOTTOM,
		}

		public ConnectionTypeEnum ConnectionType;

		public override WFCTile InitData(bool loadForCache = false)
		{
			RepeatC6C12 = false;
			RepeatC3C9 = false;
			RepeatVertical = false;
			Symmetry1.Init(false, false, false, false);
			Symmetry2.Init(false, false, false, false);

			var tile = base.InitData(loadForCache);
			tile.IsVirtualTile = true;
			tile.VirtualConnectionType = ConnectionType;

			return tile;
		}
	}
}
