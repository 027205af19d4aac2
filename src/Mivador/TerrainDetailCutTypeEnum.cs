/*
 * Shapes for cutting terrain detail: circle, arc, tramp and brush.
 */
namespace Mivador {
    public enum TerrainDetailCutTypeEnum {
        CIRCLE,
        ARC,
        TRAMP,
        BRUSH,
    }
}
