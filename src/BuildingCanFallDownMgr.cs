/*
 * Keeps a grid index of buildings that can fall, keyed by the grid cell of each building's
 * position, plus a reverse map from each building to the cell it was registered under. Register
 * links a building to one resting beneath it and to one sitting on its top, and UnRegister splices
 * it out of that chain by joining its neighbours to each other. GetAllBuildingsAbove follows the
 * dictionary upward from a building's top cell. All state lives in the two maps of the single
 * manager instance.
 */
using System.Collections.Generic;
using UnityEngine;
using Mivador;

public class BuildingCanFallDownMgr:Singleton<BuildingCanFallDownMgr>
{
    // 存储网格坐标和建筑对象的映射
    private readonly Dictionary<Vector3Int, IBuildingCanFallDown> _dict = new Dictionary<Vector3Int, IBuildingCanFallDown>();

    // 存储某个 building 对应的网格坐标
    private readonly Dictionary<IBuildingCanFallDown, Vector3Int> _dictReverse = new Dictionary<IBuildingCanFallDown, Vector3Int>();

    /// <summary>
    /// The private constructor keeps outside code from making a second manager with new.
    /// </summary>
    private BuildingCanFallDownMgr() {}


    ////////////////////////////////////////////////////////////////////////////////
    private bool IsValid(IBuildingCanFallDown building)
    {
        // A building with no transform is treated like a null one, since every key is derived from
        // transform.position.
        if (building == null || building.transform == null)
        {
            return false;
        }
        return true;
    }

    private Vector3Int GetKey(IBuildingCanFallDown building)
    {
        if (!IsValid(building))
        {
            // Every caller checks IsValid first, so this zero key is never stored.
            return Vector3Int.zero;
        }
        return GameUtility.Position2GridIndexV3(building.transform.position);
    }

    // 注册建筑
    public void Register(IBuildingCanFallDown building)
    {
        if (!IsValid(building))
        {
            return;
        }

        // On re-registration the old cell is cleared only if it still holds this building, so
        // another building that now owns that cell is not evicted.
        if (_dictReverse.TryGetValue(building, out var key) && _dict.TryGetValue(key, out var existingBuilding))
        {
            if (building == existingBuilding)
            {
                // 重复注册，先移除旧的映射
                _dict.Remove(key);
            }
        }

        // The key is recomputed from the current position, so re-registering a building that moved
        // moves its entry.
        key = GetKey(building);

        // 存储映射
        _dict[key] = building;
        _dictReverse[building] = key;


        //set UnderObj
        for (int i = 1,len = 2; i <= len; ++i)
        {
            // Looks one cell and then two cells down; a building i cells below is linked only if
            // its HeightGrid equals i, meaning its top touches this building's base. For example,
            // a HeightGrid 2 building two cells below links, a HeightGrid 1 building there does
            // not, and the first match stops the search.
            key.y -= 1;
            if (_dict.TryGetValue(key, out var below) && i == below.HeightGrid)
            {
                below.BuildingOnTop = building;
                building.BuildingOnBottom = below;
                break;
            }
        }


        //set OverObj
        key = GetKey(building);
        // The cell just above this building's top: a building at y 3 with HeightGrid 2 looks at y
        // 5.
        key.y += building.HeightGrid;
        if (_dict.TryGetValue(key,out var overObj))
        {
            overObj.BuildingOnBottom = building;
            building.BuildingOnTop = overObj;
        }
    }

    // 取消注册建筑
    public void UnRegister(IBuildingCanFallDown building)
    {
        if (!IsValid(building))
        {
            return;
        }

        // Joining the neighbours directly turns a chain bottom, middle, top into bottom, top when
        // the middle building leaves.
        var underObj = building.BuildingOnBottom;
        var overObj = building.BuildingOnTop;
        if (underObj != null)
        {
            underObj.BuildingOnTop = overObj;
        }
        if (overObj != null)
        {
            overObj.BuildingOnBottom = underObj;
        }

        // The key is the cell stored at registration, so a building that moved since
        // registering still clears its old entry.
        if (_dictReverse.TryGetValue(building, out var key) && _dict.TryGetValue(key, out var existing) && existing == building)
        {
            // 清除映射
            _dict.Remove(key);
        }
        // The reverse entry is dropped even when the cell now belongs to another building.
        _dictReverse.Remove(building);
    }

    // 清空管理器
    public void Clear()
    {
        // Only the maps are emptied; the top and bottom links stored on the buildings stay as they
        // are.
        _dict.Clear();
        _dictReverse.Clear();
    }

    public IBuildingCanFallDown GetBuildingAtPos(Vector3 pos)
    {
        // Only the cell of each building's position is indexed, so a point inside the upper cells
        // of a tall building returns null.
        if (!_dict.TryGetValue(GameUtility.Position2GridIndexV3(pos), out var building))
        {
            return null;
        }
        return building;
    }

    public List<IBuildingCanFallDown> GetAllBuildingsAbove(IBuildingCanFallDown building)
    {
        var result = new List<IBuildingCanFallDown>();
        if (!IsValid(building))
        {
            return result;
        }

        var key = GetKey(building);
        var height = building.HeightGrid;
        // Starts at the cell above the top and adds each found building's HeightGrid to reach the
        // next. For example, a height 2 building at y 0, a height 1 building at y 2 and nothing at
        // y 3 give a list holding just the y 2 building. The loop stops at an empty cell, or at a
        // height below 1 that would otherwise revisit the same cell forever. A starting building
        // with height below 1 returns an empty list.
        key.y += height;
        while (height >= 1)
        {
            if (!_dict.ContainsKey(key))
            {
                break;
            }
            var ccfd = _dict[key];
            result.Add(ccfd);
            if (ccfd.HeightGrid >= 1)
            {
                key.y += ccfd.HeightGrid;
            }
            else
            {
                break;
            }
        }
        return result;
    }
}
