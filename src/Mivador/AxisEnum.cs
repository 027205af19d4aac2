/*
 * Names four axes, X through W, stored as ushort values zero to three.
 */
namespace Mivador {
    public enum AxisEnum : ushort {
        X_AXIS,
        Y_AXIS,
        Z_AXIS,
        W_AXIS
    }
}
