/*
 * Pairs a string key with a list of integer grid points.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections.Generic;

namespace Mivador.UI
{
    public class MapRegion
    {
        public string Key;
        public List<Vector2Int> ListPoints = new List<Vector2Int>();

    }
}
