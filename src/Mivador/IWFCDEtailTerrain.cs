/*
 * Sets a detail terrain's size along the X and Z axes.
 */
namespace Mivador {
    public interface IWFCDEtailTerrain {

        void SetTerrainSize(float sizeX, float sizeZ);
    }
}
