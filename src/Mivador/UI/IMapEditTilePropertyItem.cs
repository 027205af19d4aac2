/*
 * Editable tile property row, initialised with a key, a value and a property type, linked to a
 * controller and a modifier, exposing its current value and an end-of-edit callback.
 */
using System;
using UnityEngine;

namespace Mivador.UI {
    public interface IMapEditTilePropertyItem {
        UI_MapEditTilePropertyController Controller { get; set; }
        void Init(string key, string val, EnumTilePropertyType propertyType);
        void Restore(); // Call only one time
        void Apply(); // revert all to modifier value
        EnumTilePropertyType PropertyType { get; }
        GameObject gameObject { get; }
        ITilePropertyModifier Modifier { get; set; }
        string Key { get; }
        string CurrentVal { get; }
        Action ActionOnEndEdit { get; set; }
    }
}
