/*
 * Declares building attachment callbacks for detaching and for linking game objects on and off,
 * plus a drop callback for carried items.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Building {
    public interface IBuildingAttachment {
        void OnDetach(GameObject go);
        void GameObjectOnLink(GameObject go);
        void GameObjectOffLink(GameObject go);
        IEnumerable<GameObject> AllGameObjectsOnLink { get; }
    }

    public interface ICarryingItem {
        void OnDrop();
    }
}
