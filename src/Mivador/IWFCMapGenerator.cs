/*
 * Single entry point that generates a map.
 */
namespace Mivador {
    public interface IWFCMapGenerator {
        void GenerateMap();
    }
}
