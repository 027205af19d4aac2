/*
 * Waypoint path contract with take and peek of nullable next positions, plus a query for enemies
 * ahead.
 */
using System;
using UnityEngine;

namespace LORVIRA.Mobile
{
    public interface IFlagmanPath
    {
        bool HasWaypoint { get; }

        Nullable<Vector3> NextWaypoint();

        Nullable<Vector3> PeekWaypoint();

        bool HasEnemyInNextArea();
    }
}
