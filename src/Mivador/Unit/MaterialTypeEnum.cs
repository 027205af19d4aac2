/*
 * Material kinds as distinct powers of two, 1 through 32, usable as bits.
 */
namespace Mivador.Unit {
    public enum MaterialTypeEnum {
        FLESH   = 0b_0_0001,
        WOOD    = 0b_0_0010,
        STONE   = 0b_0_0100,
        METAL   = 0b_0_1000,
        TENT    = 0b_1_0000,
        VOCAL   = 0b_10_0000,
    }
}
