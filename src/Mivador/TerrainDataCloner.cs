using UnityEngine;

namespace Mivador
{
    /// <summary>
    /// Copies a terrain's data, so runtime edits change the copy and not the shared asset.
    /// </summary>
    public static class TerrainDataCloner
    {
        public static TerrainData Clone(TerrainData source)
        {
            if (source == null)
            {
                return null;
            }
            return Object.Instantiate(source);
        }
    }
}
