/*
 * Exposes a knock-down ratio as a float for the implementing object.
 */
namespace Mivador {
    public interface IKnockDownInterface {
        float KnockDownRatio { get; }
    }
}
