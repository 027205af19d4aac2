// Stand-in for the game's LocalNavMeshBuilder, a variant of the NavMeshComponents sample that bakes the sources tagged for one key around it. Nothing is baked; it keeps its key and the tag set NavMeshSourceTag gives it.
using UnityEngine;

public class LocalNavMeshBuilder : MonoBehaviour
{
    public string Key;

    // The game's own NavMeshSourceTag.NavMeshSourceTagItem, a type this library cannot name.
    public dynamic _cache;

    public void UpdateBuilderSize()
    {
    }
}
