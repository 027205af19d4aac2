/*
 * Gives a map node event's position and receives the chosen integer option.
 */
using UnityEngine;

namespace Mivador.Campaign {
    public interface IMapNodeEventHandler {
        Vector3 EventPos { get; }

        void OnNodeEventSelect(int val);
    }
}
