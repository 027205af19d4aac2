using UnityEngine;

namespace LORVIRA
{
    public static class VectorUtility
    {
        /// <summary>
        /// The map cell of a world position, height included, by GameUtility.GridSize. With a grid
        /// of 2.5, (5, 2.5, -3.8) gives (2, 1, -2).
        /// </summary>
        public static Vector3Int Vector3GridIndex(Vector3 position)
        {
            return GameUtility.Position2GridIndexV3(position, false);
        }
    }
}
