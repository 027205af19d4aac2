/*
 * Bit flags for node event choices; Event|Loot|Conquer combines to 11.
 */
namespace Mivador.Campaign {
    [System.Flags]
    public enum EnumNodeEventSelectionType {
        Event = 1,
        Loot = 2,
        Conquer = 8,
    }
}
