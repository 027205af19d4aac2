/*
 * Tile property modifiers are ordered by ExecuteOrder and keyed; they take string values both at
 * edit time and on level load.
 */
using UnityEngine;

namespace Mivador {
    public interface ITilePropertyModifier {
        #region Serializable Member
        int ExecuteOrder { get; }
        string ModifierKey { get; set; }
        #endregion

        void UpdateValue(string val);
        void UpdateOnLevelLoad(string val);
        string GetInitVal();
        bool isNull();

    }
}
