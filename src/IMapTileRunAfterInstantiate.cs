using UnityEngine;

/// <summary>
/// A component on a map tile prefab that the tile set reaches through its GameObject once the
/// tile is instantiated.
/// </summary>
public interface IMapTileRunAfterInstantiate
{
    GameObject gameObject { get; }
}
