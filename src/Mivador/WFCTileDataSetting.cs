/*
 * Builds the solver tile described by this component's inspector fields. InitData caches the
 * WFCTile in Tile and copies in identity, tags and symmetry. It derives properties from tags,
 * registers self-adjacency for each enabled repeat direction, and encodes the allowed bottom
 * heights as a bit mask. Outside cache loading it instantiates the target under this transform and
 * destroys this component. The placement sound cue arrives later through an async load.
 */
using Homebrew;
using LORVIRA;
using UnityEngine;

namespace Mivador
{
	public class WFCTileDataSetting : MonoBehaviour
	{
		[Header("实际创建物体")]
		public GameObject TargetGameObject;

		[Header("不会出现在最底 n 层 ( 0 表示可以出现在地板层, 1 不会出现在地板层， 2 不会出现在 最低 2 层， 以此类推)")]
		public int ExcludeBottomLevels;

		[Header("不会出现在最高 n 层 ( 0 表示可以出现在天花板层, 1 不会出现在天花板层， 2 不会出现在 最高 2 层， 以此类推)")]
		public int ExcludeTopLevels;

		[Header("可出现在任意高度")]
		public bool ArbitaryHeight = true;


		public System.Collections.Generic.List<string> ListAdditionalTags = new System.Collections.Generic.List<string>();

		public string MainTag;

		/// <summary>
		/// Cached result of InitData. Once it is set, later calls return it without rebuilding.
		/// </summary>
		[HideInInspector]
		public WFCTile Tile;

		[Foldout("TileID", false)]
		[Header("是否手动设置ID")]
		public bool UserAssignTileID;

		[Foldout("TileID", false)]
		public string TileID;

		[Foldout("TileID", false)]
		public string TileGroup = "Default";

		[Foldout("TileID", false)]
		public int Priority;

		[Header("则整个场景最多出现 1 次该块")]
		[Header("该块最大随机数量.如果一个块特征过于明显， 可将此值设置成较小的数，比如 1")]
		public int MaxCount = int.MaxValue;

		[Foldout("RepeatTile", false)]
		[Header("南北方向")]
		public bool RepeatC6C12;

		[Foldout("RepeatTile", false)]
		[Header("东西方向")]
		public bool RepeatC3C9;

		[Foldout("RepeatTile", false)]
		[Header("上下方向")]
		public bool RepeatVertical;

		[Foldout("Rotation Symmetry", false)]
		public WFCTileSymmetryInfo Symmetry1;

		[Foldout("Rotation Symmetry", false)]
		public WFCTileSymmetryInfo Symmetry2;

		[Foldout("Adjacency Symmetry", false)]
		public WFCTileSymmetryInfo AdjacencySymmetry1;
		[Foldout("Adjacency Symmetry", false)]
		public WFCTileSymmetryInfo AdjacencySymmetry2;

		[Foldout("Flipping", false)]
		public WFCTileFlipInfo FlipInfo;

		public Vector3 EditorOffset = Vector3.zero;

		public virtual WFCTile InitData(bool loadForCache = false)
		{
			if(Tile != null)
			{
				return Tile;
			}

			Tile = new WFCTile();

			// With no target, this object itself becomes the tile object. With a target, cache
			// loading keeps the prefab reference and other loads use a new instance parented here.
			if(TargetGameObject != null)
			{
				Tile.TileGameObject = TargetGameObject;

				if(!loadForCache)
				{
					Tile.TileGameObject = Instantiate(Tile.TileGameObject, transform);

				}
			}
			else
			{
				Tile.TileGameObject = gameObject;
			}

			if (transform.parent != null)
			{
				var parentData = transform.parent.GetComponent<WFCTileDataSetting>();
			}

			Tile.TileID = TileID;
			Tile.TileName = gameObject.name;
			Tile.TileGroup = TileGroup;
			Tile.Priority = Priority;
			Tile.FlipInfo = FlipInfo;

			// The main tag is stored with a "MainTag:" prefix so it stays distinct from the
			// additional tags.
			if (!string.IsNullOrEmpty(MainTag))
				Tile.Tags.Add("MainTag:" + MainTag);


			foreach (var tag in ListAdditionalTags)
			{
				if (!string.IsNullOrEmpty(tag))
					Tile.Tags.Add(tag);
			}

			if (Tile.Tags.Contains("Building") && !Tile.Tags.Contains("Immortal"))
			{
				Tile.Properties.Add("MaxHealth");
				Tile.Properties.Add("HealthPercent");
			}

			if (Tile.Tags.Contains("Spawner"))
			{
				Tile.Properties.Add("TroopSpawner");
			}


			// Self reference at rotation 0, used to let the tile sit next to a copy of itself
			// along the enabled repeat directions.
			var tileInfo = new WFCTileInfo();
			tileInfo.Tile = Tile;
			tileInfo.RotationIndex = 0;

			Tile.IsVirtualTile = false;
			Tile.SetRotationSymmetryInfo(Symmetry1, Symmetry2);
			Tile.SetAdjacencySymmetryInfo(AdjacencySymmetry1, AdjacencySymmetry2);

			Tile.RepeatC3C9 = RepeatC3C9;
			Tile.RepeatC6C12 = RepeatC6C12;
			Tile.RepeatVertical = RepeatVertical;


			if (RepeatC3C9)
			{
				Tile.AddValidAdjacency(LocationEnum.Right_2d, tileInfo, false);
				Tile.AddValidAdjacency(LocationEnum.Left_2d, tileInfo, false);
			}

			if (RepeatC6C12)
			{
				Tile.AddValidAdjacency(LocationEnum.Down_2d, tileInfo, false);
				Tile.AddValidAdjacency(LocationEnum.Up_2d, tileInfo, false);
			}

			if (RepeatVertical)
			{
				Tile.AddValidAdjacency(LocationEnum.Top, tileInfo, false);
				Tile.AddValidAdjacency(LocationEnum.Bottom, tileInfo, false);
			}

			// Bit i of the mask is cleared for each excluded bottom level i. Example:
			// ExcludeBottomLevels 2 clears bits 0 and 1, so the mask becomes 0x7FFFFFFC. With
			// ArbitaryHeight off, the mask is not assigned here.
			if (ArbitaryHeight)
			{
				Tile.ValidHeighMask = int.MaxValue;

				int mark = 0;

				for (int i = 0; i < ExcludeBottomLevels; i++)
				{
					mark = 1 << i;
					Tile.ValidHeighMask &= ~mark;
				}
			}

			Tile.ExcludeTopLevels = ExcludeTopLevels;

			// Destroy is deferred to the end of the frame, so the rest of this method still runs.
			if (!loadForCache)
				Destroy(this);


			LoadPlaceSound(Tile);

			return Tile;
		}

		/// <summary>
		/// Fire-and-forget: PlaceCueName is assigned after the asset loads, which can be after
		/// InitData has returned.
		/// </summary>
		async void LoadPlaceSound(WFCTile tile)
		{
			var sound = await Utility.LoadAssetAsync<WFCTilePlaceSound>("Assets/Games/Scripts/SoundMgr/WFCTile Place Sound.asset");
			tile.PlaceCueName = sound.GetCueName(TileGroup);
		}
	}
}
