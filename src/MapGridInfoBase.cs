/*
 * Holds placement data for one map grid cell, such as height, row and column, facing, offset and
 * an optional custom formation layout. Entries that share a cell are gathered in one lazily built
 * list that every entry can expose.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapGridInfoBase : IMapGridInfo
{
    public string Name;

    public MapGridInfoBase()
    {
        Height = 0.0f;
        RowCol = Vector2Int.zero;
        Forward = Vector3.forward;
    }

    public float Height
    {
        get;
        set;
    }

    public Vector2Int RowCol { get; set; }
    public Vector3 Forward { get; set; }
    public Vector3 Offset { get; set; }
    public IMapGridInfo PreviousInfo { get; set; }
    public bool ForceOverride;
    bool IMapGridInfo.ForceOverride { get { return ForceOverride; } }
    /// <summary>
    /// An empty array counts the same as null, so only a non-empty array marks a custom formation.
    /// </summary>
    public bool IsCustomFormationPosition { get { return CustomFormationPosition != null && CustomFormationPosition.Length > 0; } }
    public Vector3[] CustomFormationPosition { get; set; }
    public bool Active { get; set; }
    
    private List<IMapGridInfo> _internalList;
    public IList<IMapGridInfo> GridInfosWithinSameGrid { get { return _internalList; } }
    
    /// <summary>
    /// The first call creates the list with this instance at index 0, so the owner always leads its
    /// shared list. Until then GridInfosWithinSameGrid returns null. Duplicates are not filtered.
    /// </summary>
    public void AddInfoToTheSameGrid(IMapGridInfo gi)
    {
        if (_internalList == null)
        {
            _internalList = new List<IMapGridInfo>();
            _internalList.Add(this);
        }
        _internalList.Add(gi);
    }
}
