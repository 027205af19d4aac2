/*
 * Loads addition save data and returns the current addition property items.
 */
using System.Collections.Generic;

namespace Mivador {
    public interface IAdditionDataImporter {
        void LoadFromAddition(AdditionSaveData data);
        List<AdditionPropertyItem> GetAdditions();
    }
}
