/*
 * Units that fall and compute the fall distance themselves.
 */
namespace Mivador {
    public interface IUnitFallWhenGroundBroken {
        void UnitFallAutoCalDistance();
    }
}
