using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Campaign
{
    /// <summary>
    /// Shows the objects that stand for a node's (or link dot's) state. Each entry shows when the
    /// state holds all of its flags; an entry with no flags shows only when the state has none.
    /// </summary>
    public class NodeStateSwitch : MonoBehaviour
    {
        [Serializable]
        public class ItemStateObject
        {
            public EnumNodeStatus State;
            public GameObject TargetObject;
        }

        public List<ItemStateObject> ListStateObjects = new List<ItemStateObject>();

        private EnumNodeStatus _state;
        private bool _visible = true;

        public void SwitchState(EnumNodeStatus state)
        {
            _state = state;
            UpdateObjects();
        }

        /// <summary>
        /// Hiding keeps the state, so showing again brings back the objects of the last state.
        /// </summary>
        public void SwitchVisible(bool visible)
        {
            _visible = visible;
            UpdateObjects();
        }

        private void UpdateObjects()
        {
            foreach (var item in ListStateObjects)
            {
                if (item == null || item.TargetObject == null)
                {
                    continue;
                }
                bool match = item.State == 0 ? _state == 0 : (_state & item.State) == item.State;
                item.TargetObject.SetActive(_visible && match);
            }
        }
    }
}
