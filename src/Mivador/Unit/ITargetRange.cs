/*
 * Read-write targeting range as a float.
 */
namespace Mivador.Unit {
    public interface ITargetRange {
        float Range { get; set; }
    }
}
