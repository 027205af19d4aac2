/*
 * Runs a building collapse when enabled. Unless the building below is itself falling, the map grid
 * for the cell is lowered; then attachments are detached, units in the detection box fall, and
 * every building stacked above drops by this building's height. Once the stack stops falling, a
 * coroutine requests local navmesh rebuilds, registers the buildings with BuildingCanFallDownMgr
 * and removes the temporary obstacle. UnitFall drops units separately and remembers which ones it
 * has already dropped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Mivador;
using Mivador.Building;
using Mivador.Unit;
using UnityEngine;

public class UnitFallWhenGroundBroken : MonoBehaviour, IUnitFallWhenGroundBroken
{
	/// <summary>
	/// Unparented and shown when the collapse runs. It is destroyed when the stacked buildings
	/// finish falling, or together with this component.
	/// </summary>
	[Header("used to prevent other units entering this area after ground collapsed")]
	[SerializeField] private GameObject ActivateObstacleAfterCollapsing;

    public LayerMask FallDetectionMask;
	/// <summary>
	/// The box is centred at this transform's position plus center. UnitFallAutoCalDistance uses
	/// its full extents as half-size, while UnitFall uses a quarter of its size, which is half the
	/// extents.
	/// </summary>
	public Bounds FallDetectionBounds;
    public float Damage = 50f;
    public float FallLatency = 0.3f;
    
    /// <summary>條件式落下，一定要有Attacher，自動落下則不用有Attacher
    /// 如果沒有Attacher，表示自動落下，如果有，可以透過Attacher決定是否要落下
    /// 但是要注意Attacher的on off狀態在兩邊有衝突，可能會出現兩個Unit落下滿布的問題
    /// </summary>
    [System.NonSerialized] public List<Mivador.Building.BuildingAttacher> Attachers = new List<Mivador.Building.BuildingAttacher>();

    /// <summary>使用List來紀錄已經fall過的unit，在需要時清空
    /// 避免復數的Building狀態影響造成無法正確落下的問題
    /// </summary>
    List<TroopUnit> fall_unit_record = new List<TroopUnit>();

    /// <summary>
    /// The unit that owns this component, skipped by both fall scans. If it is not assigned, it is
    /// found in the parents on enable.
    /// </summary>
    [SerializeField] private TroopUnit self_unit;
    
	private void OnEnable()
	{
		if (null == self_unit)
			self_unit = GetComponentInParent<TroopUnit>();
        Singleton<SWSNetworkManager>.shared.InChargeOfThisView(GetComponentInParent<Photon.Pun.PhotonView>());
        IBuildingCanFallDown building = GetComponentInParent<IBuildingCanFallDown>();
        // With no fall-capable building in the parents, only the attachments are detached.
        if (null == building)
        {
            DetachAttacher(GetComponentInParent<TroopUnitBuilding>(),true);
            return;
        }

        if (building.BuildingOnBottom == null || !building.BuildingOnBottom.IsFalling)
        {
	        // A multi-cell building clears its grid info, and each building above re-registers one
	        // storey of this building's height lower. handled is set before these calls, so a
	        // failure still skips the single-cell path.
	        var multi_grid = building.transform.GetComponentInChildren<MultiMapGridInfoDataV2>();
	        bool handled = false;
	        if (null != multi_grid)
	        {
		        try
		        {
			        handled = true;
			        multi_grid.RemoveGridInfo();
			        float multi_grid_h = building.HeightGrid * GameUtility.GridSize.y;
			        for (var v = building.BuildingOnTop; null != v; v = v.BuildingOnTop)
			        {
				        var multi_grid_v = v.transform.GetComponentInChildren<MultiMapGridInfoDataV2>();
				        if (null != multi_grid_v)
					        multi_grid_v.UpdateGridInfo(v.transform.position - Vector3.up * multi_grid_h);
			        }

		        }
		        catch
		        {
		        }
	        }

	        if (!handled)
	        {
		        try
		        {
			        //更新地圖資訊
			        float belowHeight = Mivador.Singleton<MapGridMgr>.shared.GridInfo(building.transform.position).Height;
			        Vector2Int index = GameUtility.Position2GridIndex(building.transform.position);
			        var pos = building.transform.position;
			        var belowInfo = new MapGridInfoBase()
			        {
				        Height = belowHeight - building.HeightGrid * GameUtility.GridSize.y,
				        RowCol = Vector2Int.zero,
				        Forward = transform.forward,
				        Name = building.transform.gameObject.name,
				        ForceOverride = false, 
			        };
			        Mivador.Singleton<MapGridMgr>.shared.OverwriteGridInfo_RuntimeOnly(index.x, index.y, belowInfo);
		        }
		        catch
		        {
		        }
	        }
        }
        
        DetachAttacher(GetComponentInParent<TroopUnitBuilding>(), true);

        var buildings = new List<IBuildingCanFallDown>();
        var height = building.HeightGrid * GameUtility.GridSize.y;
		// A lone building is still listed so the collapse message has a building to report. The
		// wait coroutine, which later destroys the obstacle, starts only when there are buildings
		// above.
		if (building.BuildingOnTop == null)
		{
			buildings.Add(building);
			UnitFallAutoCalDistance();
		}
        else
        {
            UnitFallAutoCalDistance();
            for (var i = building.BuildingOnTop; i != null; i = i.BuildingOnTop)
            {
	            buildings.Add(i);
                DetachAttacher(i.transform.GetComponent<TroopUnitBuilding>(), false);
                i.Fall(height);
                // Stops a building that is its own BuildingOnTop from looping forever.
                if (i == i.BuildingOnTop)
                {
	                break;
                }
                // Units on each building above are also made to fall, through that building's own
                // component, including inactive ones.
                var fallWhenGroundBroken = (i.transform.GetComponentInChildren<IUnitFallWhenGroundBroken>(true));
                if (null != fallWhenGroundBroken)
                {
	                fallWhenGroundBroken.UnitFallAutoCalDistance();
                }
            }    
            
            Mivador.Singleton<CoroutineUtil>.shared.StartCoroutine(CoWaitForFallProcessFinished(buildings), EnumLifeTime.LIFETIME_SCENE);
        }

		try
		{
			// The message carries the last listed building, which is the topmost, and its height.
			if (buildings.Count > 0)
			{
				var b = buildings[buildings.Count - 1];
				Mivador.Share<MessageCenter>.shared.SendMessage("WM_BUILDING_COLLAPSE", b, b.HeightGrid * GameUtility.GridSize.y);
			}
		}
		catch
		{
		}
		
		if (null != ActivateObstacleAfterCollapsing)
		{
			// Unparented so it is not carried down with the collapsing building.
			ActivateObstacleAfterCollapsing.transform.SetParent(null);
			ActivateObstacleAfterCollapsing.SetActive(true);
		}
	}

	private IEnumerator CoWaitForFallProcessFinished(List<IBuildingCanFallDown> list)
	{
		if (list.Count == 0)
			yield break;
		
		// Polls once per frame until no listed building reports IsFalling. Null or destroyed
		// entries are skipped.
		bool isAllBuildingStoped = false;
		while (!isAllBuildingStoped)
		{
			yield return null;
			isAllBuildingStoped = true;
			foreach(var building in list)
			{
				if (null == building || null == building.transform)
					continue;

				if (building.IsFalling)
				{
					isAllBuildingStoped = false;
					break;
				}
			}
		}

		// A set, so each navmesh key is requested once even when several buildings share it.
		HashSet<string> register = new HashSet<string>();
		foreach(var building in list)
		{
			if (null == building || null == building.transform)
				continue;
			var unit = building.transform.GetComponent<Mivador.Unit.TroopUnitBuilding>();
			if (null != unit)
			{
				var nvmsg = unit.GetComponentsInChildren<NavMeshSourceTag>();
				if (null != nvmsg)
				{
					foreach (var snst in nvmsg)
						register.Add(snst.Key);
				}
			}
		}
		foreach (var n in register)
			Mivador.Share<MessageCenter>.shared.SendMessage("WM.UPDATE.LOCALNAVMESH.REQUEST", n);
		
		// 建築物落下完成，就註冊事後疊加建築合併功能
		// 需要先落下再執行當建築物，因為如果有兩座建築一起塌陷，一個疊加在另一個上，需先落下才可正確進行合併
		foreach (var building in list)
		{
			if (null == building)
				continue;
			Mivador.Singleton<BuildingCanFallDownMgr>.shared.Register(building);
		}

		
		if (null != ActivateObstacleAfterCollapsing)
		{
			Destroy(ActivateObstacleAfterCollapsing);
			ActivateObstacleAfterCollapsing = null;
		}
	}

    private void OnDestroy()
    {
		if (null != ActivateObstacleAfterCollapsing)
		{
			Destroy(ActivateObstacleAfterCollapsing);
			ActivateObstacleAfterCollapsing = null;
		}
    }

	public void DetachAttacher(TroopUnitBuilding building, bool disableAttacher = false)
    {
		if (null == building)
			return;
		
        building.DetachAllAttachments(disableAttacher);
    }

    public void UnitFallAutoCalDistance()
    {
		// 允許觸及觸發工具，觸及這個區域的建築都要能感受到物件崩塌
		bool oriQueriesHitTriggers = Physics.queriesHitTriggers;
		Physics.queriesHitTriggers = true;
		Collider[] colliders = Physics.OverlapBox(transform.position + FallDetectionBounds.center, FallDetectionBounds.extents, Quaternion.identity, FallDetectionMask);
		// The setting is restored right after the overlap, so other physics queries keep the
		// global behaviour.
		Physics.queriesHitTriggers = oriQueriesHitTriggers;
        // This set lasts for one call only: a unit hit by several colliders falls once in this
        // call, unlike fall_unit_record, which persists.
        HashSet<TroopUnit> has_fell_record = new HashSet<TroopUnit>();
        if (colliders != null && colliders.Length != 0)
        {
            Vector2Int attach_grid = GameUtility.Position2GridIndex(transform.position);
            for (int i = 0; i < colliders.Length; i++)
            {
                var fall_unit = colliders[i].GetComponentInParent<TroopUnit>();
                if (null == fall_unit)
                    continue;
                if (null != self_unit && fall_unit == self_unit)
                    continue;
                if (!fall_unit.IsUnitAlive)
                    continue;
                if (fall_unit.TroopUnitType == TroopUnit.TroopUnitTypeEnum.IMMORTAL_BUILDING_UNIT)
                    continue;
                if (fall_unit.UnitOnAttachment != null)
                    continue;
                if (has_fell_record.Contains(fall_unit))
                    continue;
                if (!fall_unit.InChargeOfThisView)
                    continue;
                // A unit in another cell is skipped when its height in storeys equals the map
                // height there, meaning it stands on intact ground. For example, map height 6,
                // unit y 6 and GridSize.y 3 give 2 - 2 = 0, so it is skipped.
                if (attach_grid != GameUtility.Position2GridIndex(fall_unit.transform.position)
                    && Mathf.RoundToInt(Mivador.Singleton<MapGridMgr>.shared.GridInfo(fall_unit.transform.position).Height / GameUtility.GridSize.y) 
                    - Mathf.RoundToInt(fall_unit.transform.position.y / GameUtility.GridSize.y) == 0)
	                continue;
                fall_unit.UnitFallAutoCalDistance(Damage);
                has_fell_record.Add(fall_unit);
            }
        }
    }

    /// <summary>
    /// 預設呼叫後只會落下一樓的高度
    /// 有傳入fall_to_pos時單位則會落到該位置
    /// </summary>
    /// <param name="fall_to_pos">傳入想落下的位置</param>
    public void UnitFall(Vector3? fall_to_pos = null)
    {
		// 允許觸及觸發工具，觸及這個區域的建築都要能感受到物件崩塌
		bool oriQueriesHitTriggers = Physics.queriesHitTriggers;
		Physics.queriesHitTriggers = true;
        // Half-size is size/4. For example, size (4,2,4) gives (1,0.5,1), against (2,1,2) in
        // UnitFallAutoCalDistance.
        Collider[] colliders = Physics.OverlapBox(transform.position + FallDetectionBounds.center, FallDetectionBounds.size/4f, Quaternion.identity, FallDetectionMask);
		Physics.queriesHitTriggers = oriQueriesHitTriggers;
        // Attachers are switched off for the fall; ClearFallRecordWithDelay switches them back on.
        if(Attachers != null && Attachers.Count > 0)
        {
            for (int i = 0; i < Attachers.Count; ++i)
            {
                if (Attachers[i] != null)
                    Attachers[i].SetEnabled(false);
            }
        }

        if (colliders != null && colliders.Length != 0)
        {
            for (int i = 0; i < colliders.Length; i++)
            {
                var fall_unit = colliders[i].GetComponentInParent<TroopUnit>();
                if (null == fall_unit)
                    continue;
                if (null != self_unit && fall_unit == self_unit)
                    continue;
                if (!fall_unit.IsUnitAlive)
                    continue;
                if (fall_unit.TroopUnitType == TroopUnit.TroopUnitTypeEnum.IMMORTAL_BUILDING_UNIT)
                    continue;
                // fall_unit_record persists across calls, so a unit drops only once until the
                // record is cleared.
                if (fall_unit_record.Contains(fall_unit))
                    continue;
				fall_unit_record.Add(fall_unit);
				// Without a target, a unit falls straight down; only units with no Agent are also
				// passed this transform's position. With a target, the direction is zero and the
				// target position is passed instead.
				if (!fall_to_pos.HasValue)
                {
					if(null == fall_unit.Agent)
						fall_unit.Fall(-Vector3.up, FallLatency, Damage, transform.position);
					// 自身有navmesh agent，進行位移會有問題
					else
						fall_unit.Fall(-Vector3.up, FallLatency, Damage);
				}
                else
                {
                    fall_unit.Fall(Vector3.zero, FallLatency, Damage, fall_to_pos);
				}
            }
        }
    }

    /// <summary>
    /// After delay seconds, empties fall_unit_record and re-enables the attachers so UnitFall can
    /// drop the same units again.
    /// </summary>
    IEnumerator ClearFallRecordWithDelay(float delay)
    {
        yield return new WaitForSeconds(delay);
        fall_unit_record.Clear();
        if (Attachers != null && Attachers.Count > 0)
        {
            for (int i = 0; i < Attachers.Count; ++i)
            {
                if (Attachers[i] != null)
                    Attachers[i].SetEnabled(true);
            }
        }
    }

    /// <summary>
    /// Draws the full detection box; UnitFall queries a smaller box.
    /// </summary>
    private void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireCube(transform.position + FallDetectionBounds.center, FallDetectionBounds.size);
    }
}
