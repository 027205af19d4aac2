/*
 * Overwrites battle data from a given unit battle data item.
 */
namespace Mivador.Unit {
    public interface IOverwriteBattleData {
        void OverwriteBattleData(UnitBattleDataItem data);
    }
}
