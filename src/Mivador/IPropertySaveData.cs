/*
 * Exposes a tile's property modifiers by key, its collapsed game object, and string property
 * pairs.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador {
    public interface IPropertySaveData {
        Dictionary<string, ITilePropertyModifier> DictPropertyModifier { get; }
        GameObject CollapsedGO { get; }
        SerializationDictionaryStringString DictProperties { get; }
    }
}
