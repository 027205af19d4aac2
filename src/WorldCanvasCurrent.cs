using Mivador;

/// <summary>
/// Marks the world-space canvas of a battle scene, the parent of timers, tips and other UI that
/// float over units and buildings.
/// </summary>
public class WorldCanvasCurrent : CurrentBaseT<WorldCanvasCurrent>
{
}
