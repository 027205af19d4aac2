/*
 * Read-write flag for whether a unit has a shield.
 */
namespace Mivador.Unit {
    public interface IUnitHasShield {
        bool HasShield { get; set; }
    }
}
