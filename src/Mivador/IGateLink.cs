/*
 * Gate link grouped by an ID, whose link state can be toggled.
 */
namespace Mivador {
    public interface IGateLink {
        int GroupID { get; }
        void SetLinkStat(bool active);
    }
}
