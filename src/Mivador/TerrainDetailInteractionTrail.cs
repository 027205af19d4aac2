/*
 * One trail point. The manager copies Value into the bend buffer unchanged.
 */
using UnityEngine;

namespace Mivador
{
public class TerrainDetailInteractionTrail
{
    public Vector4 Value;
    public float Timer;
}
}
