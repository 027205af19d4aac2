/*
 * Whether an add should overwrite an existing entry or leave it unchanged.
 */
namespace Mivador {
    public enum RcDictionary_ADDOPTIONS {
        OVERWRITE,
        NOT_OVERWRITE
    }
}
