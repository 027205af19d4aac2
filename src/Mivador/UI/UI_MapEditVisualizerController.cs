/*
 * Links editor toggles to visualizer layers. Each toggle sets the visibility of its layer on the
 * current MapEditVisualizerContainer and broadcasts WM_MAP_EDITOR_UPDATE_VISUALIZE with the layer
 * type. The component registers with MessageCenter in Awake so that a mode-change message switches
 * its tab toggle off, and it unregisters in OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace Mivador.UI
{
    public class UI_MapEditVisualizerController : MonoBehaviour
    {
        [System.Serializable]
        public class ItemVisualizer
        {
            public MapEditVisualizerContainer.EnumVisualizer VisualizerType;
            public Toggle TogVisualizer;
        }
        public List<ItemVisualizer> ListVisualizerToggle = new List<ItemVisualizer>();
        public Toggle TabToggle;
        void Awake()
        {
            Share<MessageCenter>.shared.Register(this, true);
            foreach (var item in ListVisualizerToggle)
            {
                if (item.TogVisualizer != null)
                {
                    var vis = item.VisualizerType;
                    // The type is copied into a local so each listener keeps the value read at
                    // Awake, rather than reading the item's field when the toggle changes.
                    item.TogVisualizer.onValueChanged.AddListener((v) => ToggleVisualize(vis, v));
                }
            }
        }

        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);
        }

        public void ToggleVisualize(MapEditVisualizerContainer.EnumVisualizer visualizeType, bool visible)
        {
            // The message below is sent even when there is no container, so listeners hear about
            // the change either way.
            if (CurrentBaseT<MapEditVisualizerContainer>.current != null)
            {
                CurrentBaseT<MapEditVisualizerContainer>.current.SetVisible(visualizeType, visible);
            }
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_UPDATE_VISUALIZE", visualizeType, null);
        }

        public void OnResetVisualize()
        {
            foreach (var item in ListVisualizerToggle)
            {
                if(item.TogVisualizer != null)
                {
                    // Turning the toggles on goes through the listeners added in Awake, so
                    // resetting reuses the same show-and-broadcast path as a user click.
                    item.TogVisualizer.isOn = true;
                }
            }
        }

        /// <summary>
        /// Runs when MessageCenter sends a mode change; switching the tab toggle off is this
        /// component's only response.
        /// </summary>
        [OnMessage("WM_MAP_EDITOR_MODE_CHANGE")]
        void OnMsgModeChange(object w, object l)
        {
            if (TabToggle != null)
            {
                TabToggle.isOn = false;
            }
        }

    }
}
