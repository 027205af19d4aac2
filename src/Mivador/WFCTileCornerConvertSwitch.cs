/*
 * Chooses which variant object of a tile to show from the state of its four diagonal neighbours.
 * Both AdjustTile overloads read the four corners through the base class and then test every
 * replacement entry. An entry matches when each corner it restricts equals its wanted value, and
 * its target is enabled or disabled by that result. Several targets can be active at once.
 * DefaultGO shows only when no entry matched.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
	public class WFCTileCornerConvertSwitch : WFCTileCornerConvertBase
	{
		/// <summary>
		/// A corner without its Restrict flag accepts either state, so an entry with no
		/// restrictions always matches.
		/// </summary>
		[Serializable]
		public class ReplaceListItem
		{

			[Header("NE")]
			public bool RestrictNE;

			public bool MatchNE;
			[Header("NW")]
			public bool RestrictNW;

			public bool MatchNW;

			[Header("SW")]
			public bool RestrictSW;

			public bool MatchSW;
			[Header("SE")]
			public bool RestrictSE;

			public bool MatchSE;

			[Header("Target")]
			public GameObject TargetGO;
		}

		public List<ReplaceListItem> ListReplacement;
		public GameObject DefaultGO;

		public override void AdjustTile(List<TileSaveData> floorData, Vector3Int size, Vector3Int pos)
		{
			var rotIndex = floorData[pos.x + pos.z * size.x].RotationIndex;

			var NE = GetCornerStat(floorData, pos, size, 0b_0100);
			var NW = GetCornerStat(floorData, pos, size, 0b_0010);
			var SE = GetCornerStat(floorData, pos, size, 0b_1000);
			var SW = GetCornerStat(floorData, pos, size, 0b_0001);

			bool atLeastOneMatch = false;
			// Example: NE is true and the rest are false. An entry restricting NE=true and
			// SW=false matches. One that requires SE=true fails and its target is hidden.
			foreach (var item in ListReplacement)
			{
				bool bMatch = true;
				if (item.RestrictNE)
				{
					if (NE != item.MatchNE)
					{
						bMatch = false;
					}
				}
				if (item.RestrictSE)
				{
					if (SE != item.MatchSE)
					{
						bMatch = false;
					}
				}
				if (item.RestrictNW)
				{
					if (NW != item.MatchNW)
					{
						bMatch = false;
					}
				}
				if (item.RestrictSW)
				{
					if (SW != item.MatchSW)
					{
						bMatch = false;
					}
				}

				if (item.TargetGO != null)
				{
					item.TargetGO.SetActive(bMatch);
				}

				atLeastOneMatch |= bMatch;
			}

			if (DefaultGO != null)
			{
				DefaultGO.SetActive(!atLeastOneMatch);
			}
		}

		/// <summary>
		/// Same matching over live mixer data, with the tile ID read through CollapseTileInfo.
		/// </summary>
		public override void AdjustTile(List<WFCTileSetMixer> floorData, Vector3Int size, Vector3Int pos)
		{
			var rotIndex = floorData[pos.x + pos.z * size.x].CollapseTileInfo.RotationIndex;

			var NE = GetCornerStat(floorData, pos, size, 0b_0100);
			var NW = GetCornerStat(floorData, pos, size, 0b_0010);
			var SE = GetCornerStat(floorData, pos, size, 0b_1000);
			var SW = GetCornerStat(floorData, pos, size, 0b_0001);

			bool atLeastOneMatch = false;
			foreach (var item in ListReplacement)
			{
				bool bMatch = true;
				if (item.RestrictNE)
				{
					if (NE != item.MatchNE)
					{
						bMatch = false;
					}
				}
				if (item.RestrictSE)
				{
					if (SE != item.MatchSE)
					{
						bMatch = false;
					}
				}
				if (item.RestrictNW)
				{
					if (NW != item.MatchNW)
					{
						bMatch = false;
					}
				}
				if (item.RestrictSW)
				{
					if (SW != item.MatchSW)
					{
						bMatch = false;
					}
				}

				if (item.TargetGO != null)
				{
					item.TargetGO.SetActive(bMatch);
				}

				atLeastOneMatch |= bMatch;
			}

			if (DefaultGO != null)
			{
				DefaultGO.SetActive(!atLeastOneMatch);
			}
		}
	}
}
