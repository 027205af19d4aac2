/*
 * Registers a scene object's grid data with MapGridMgr at the grid cell under its transform. The
 * data is built from the transform and cached on first use. Start registers it unless
 * ControlByOthers is set, in which case another object calls UpdateGridInfo. OnDestroy removes it
 * under the same condition, while enable and disable only toggle the cached info's ForceOverride
 * flag.
 */
using Mivador.Unit;
using System;
using UnityEngine;


/// <summary>
/// 放在场景, 获取场景地图data的物体Transform的最近格子坐标
/// 它会被MapTileMgr使用
/// 格式目前用 V3.y 表示碰撞层高度, V3.z 表示行, V3.x 表示列
/// </summary>
public class MapGridInfoData : MonoBehaviour, IMapTileRunAfterInstantiate
{
	[Header("Offset from center used to tell troop where to stand")]
	public Transform Offset;
	//格子行列
	public Vector2Int RowColData;
	public bool ForceUpdate; // 如果为true, 将会强制刷新自己地图格子的所有info，包括边角冲突的格子，谨慎使用
	public bool ForceOverride; // 设置地图上格子信息为自己的位置信息，即使现在地图格子为不可walkable
	public Transform AlternativePos;
	public Transform[] TransCustomFormationPositions; // currently support up to 6 positions for 3 by 2 formation
	/// <summary>
	/// Snapshot of the transform at creation time; moving the object later does not refresh it.
	/// </summary>
	MapGridInfoBase _Info;
	public MapGridInfoBase Info
	{
		get
		{
			if (_Info == null)
				_Info = CreateMapGridInfo();
			return _Info;
		}
	}
	[NonSerialized]
	public bool ControlByOthers; // 被其他物体通过 UpdateGridInfo 更新, 自己不在start更新info

	private void Start()
	{
		if (!ControlByOthers)
			UpdateGridInfo(ForceUpdate);
	}

	public void UpdateGridInfo(bool forceUpdate)
	{
		if (_Info == null)
			_Info = CreateMapGridInfo();
		// The cell comes from the current position, so the object must already sit where it should
		// be registered.
		Vector2Int rowcol = GameUtility.Position2GridIndex(transform.position);
		MapGridMgr.shared.SetGridInfo(rowcol.x, rowcol.y, _Info, forceUpdate);
		if (AlternativePos != null)
		{
			MapGridMgr.shared.DictAlternativePos[GameUtility.Position2GridIndexV3(transform.position)] =
				GameUtility.Position2GridIndexV3(AlternativePos.transform.position);
		}
	}

	public MapGridInfoBase CreateMapGridInfo()
	{
		MapGridInfoBase info = new MapGridInfoBase();
		Vector3 pos = transform.position;
		info.Height = pos.y;
		info.RowCol = RowColData;
		info.Forward = transform.forward;
		info.Name = gameObject.name;
		info.ForceOverride = ForceOverride;
		// Offset is measured from the normalized form of this position, while the formation
		// offsets below are measured from the raw position.
		info.Offset = Offset == null ? Vector3.zero : (Offset.position - GameUtility.NormalizePositionV3(transform.position));
		if (TransCustomFormationPositions != null && TransCustomFormationPositions.Length > 0)
		{
			Vector3[] formationOffsets = new Vector3[TransCustomFormationPositions.Length];
			for (int i = 0; i < formationOffsets.Length; i++)
			{
				formationOffsets[i] = TransCustomFormationPositions[i].position - transform.position;
			}
			info.CustomFormationPosition = formationOffsets;
		}
		return info;
	}

	void OnDisable()
	{
		if (_Info != null)
			_Info.ForceOverride = false;
	}

	void OnDestroy()
	{
		if (_Info != null && !ControlByOthers)
		{
			_Info.ForceOverride = false;
			Vector2Int rowcol = GameUtility.Position2GridIndex(transform.position);
			// Removal finds the cell from the current position, so the object must still be in the
			// cell it registered from.
			MapGridMgr.shared.RemoveInfo(rowcol, _Info);
		}
	}

	void OnEnable()
	{
		if (_Info != null)
			_Info.ForceOverride = ForceOverride;
	}

	GameObject IMapTileRunAfterInstantiate.gameObject => gameObject;
}
