/*
 * Scopes over which goods are shared, from SELF up to GLOBAL.
 */
namespace Mivador {
    public enum EnumGoodsShareType {
        SELF,
        GROUP,
        TEAM,
        GLOBAL,
    }
}
