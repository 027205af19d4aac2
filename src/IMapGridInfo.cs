using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What a map cell tells a troop standing on it: height, row and column, facing, offset and
/// custom formation positions. Infos that share one cell are chained through PreviousInfo and
/// GridInfosWithinSameGrid.
/// </summary>
public interface IMapGridInfo
{
    float Height { get; }
    Vector2Int RowCol { get; }
    Vector3 Forward { get; }
    Vector3 Offset { get; }
    IMapGridInfo PreviousInfo { get; set; }
    bool ForceOverride { get; }
    bool IsCustomFormationPosition { get; }
    Vector3[] CustomFormationPosition { get; }
    bool Active { get; }
    IList<IMapGridInfo> GridInfosWithinSameGrid { get; }

    void AddInfoToTheSameGrid(IMapGridInfo gi);
}
