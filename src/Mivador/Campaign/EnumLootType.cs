/*
 * Lists the three loot kinds: hero, equipment and resource.
 */
namespace Mivador.Campaign {
    public enum EnumLootType {
        Hero,
        Equipment,
        Resource,
    }
}
