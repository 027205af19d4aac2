using UnityEngine;

/// <summary>
/// A component of a map tile prefab (grid info, grass marker) that belongs to its tile once the
/// tile is instantiated; it gives the GameObject it sits on.
/// </summary>
public interface IMapTileRunAfterInstantiate
{
    GameObject gameObject { get; }
}
