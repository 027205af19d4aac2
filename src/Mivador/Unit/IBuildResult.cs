/*
 * Exposes a read-write troop for a build result.
 */
namespace Mivador.Unit {
    public interface IBuildResult {
        Troop TroopConstruct { get; set; }
    }
}
