/*
 * Lists node event kinds, with None at zero as the default.
 */
namespace Mivador.Campaign {
    public enum EnumNodeEventType {
        None,
        Force,
        Optional,
        Boss,
        Battle,
        Collage,
        Market,
    }
}
