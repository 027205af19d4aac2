/*
 * Shows the current map's triggers as pooled box visualizers and lets the user hover and click
 * them in the scene. ListTriggers reads the trigger list from the current map data.
 * UpdateTriggerVisualizer grows the pool and binds each visualizer to one trigger by index. Update
 * raycasts from the mouse each frame to set the static highlighted and selected visualizers. Their
 * setters recolour the boxes, post editor messages and register an escape action. The message
 * handlers switch visibility and selection mode; selection and clicks only work while Visible is
 * set, which ToggleVisualizer controls.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using LORVIRA;

namespace Mivador
{
    public class MapEditTriggerSelector : MonoBehaviour
    {
        /// <summary>
        /// Static, so it is shared by every selector instance; Update does nothing while it is
        /// false.
        /// </summary>
        public static bool SelectionMode = true;

        public bool Visible { get; private set; }

        /// <summary>
        /// Both backing fields are static and are only written through the property setters, which
        /// keep the colours on the visualizers in step.
        /// </summary>
        private static MapEditTriggerVisualizer _HighlightedTrigger = null;
        private static MapEditTriggerVisualizer _SelectedTrigger = null;
        public static List<MapEditTriggerVisualizer> ListVisualizer;

        public GameObject PrefabVisualizer;

        public static List<ItemTriggerInfo> ListTriggers
        {
            get => TestTiledMapEdit.current.CurrentMapData.ListTriggers;
        }
        public static MapEditTriggerVisualizer HighlightedTrigger
        {
            get => _HighlightedTrigger;
            // Un-highlights the old visualizer before highlighting the new one, so at most one box
            // shows the highlight colour.
            private set
            {
                if (_HighlightedTrigger != null)
                {
                    _HighlightedTrigger.SetHeightLighted(false);
                }
                _HighlightedTrigger = value;
                if (_HighlightedTrigger != null)
                {
                    _HighlightedTrigger.SetHeightLighted();
                }
            }
        }
        public static MapEditTriggerVisualizer SelectedTrigger
        {
            get => _SelectedTrigger;
            // Every assignment, including assigning null to an already empty selection, posts both
            // messages. The detail tab is shown only for a non-null value. A non-null selection
            // registers an escape action that clears it again.
            private set
            {
                if(_SelectedTrigger != null)
                {
                    _SelectedTrigger.IsSelected = false;
                }
                _SelectedTrigger = value;
                if(_SelectedTrigger != null)
                {
                    _SelectedTrigger.IsSelected = true;
                }
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", value != null, "DETAIL_INFO");
                if (value != null)
                {
                    MapEditEscapeController.current?.RegisterAction(() => SelectedTrigger = null, "TRIGGER_SELECT", "TRIGGER");
                }
                else
                {
                    MapEditEscapeController.current?.UnregisterAction("TRIGGER_SELECT", false);
                }
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TRIGGER_SELECTED", null, null);
            }
        }

        public GraphicRaycaster CanvasRayCaster;

        public void HideTriggers()
        {
            SelectedTrigger = null;
            SelectionMode = false;
            foreach(var visualizer in ListVisualizer)
            {
                visualizer.gameObject.SetActive(false);
            }
        }
        public void ShowTriggers(bool selMode = false)
        {
            SelectionMode = selMode;
            UpdateTriggerVisualizer();
        }

        [OnMessageAttribute("WM_MAP_EDITOR_TRIGGER_LIST_UPDATE")]
        public void UpdateTriggerVisualizer(object w = null, object l = null)
        {
            if (Visible == false)
            {
                return;
            }
            SelectedTrigger = null;
            var trigs = ListTriggers;
            Transform parent = null;
            if(CurrentBaseT<MapEditVisualizerContainer>.current != null)
            {
                parent = CurrentBaseT<MapEditVisualizerContainer>.current.GetContainer(MapEditVisualizerContainer.EnumVisualizer.Trigger);
            }
            while (ListVisualizer.Count < trigs.Count)
            {

                GameObject goInstance = Instantiate(PrefabVisualizer, parent);
                var vis = goInstance.GetComponent<MapEditTriggerVisualizer>();
                ListVisualizer.Add(vis);
            }
            for (int i = 0; i < ListVisualizer.Count; i++)
            {
                var vis = ListVisualizer[i];
                vis.gameObject.SetActive(i < trigs.Count);
                
                if(i < trigs.Count)
                {
                    vis.SetVisualizer(trigs[i].Position, trigs[i].Size);
                    vis.Info = trigs[i];
                }
                else
                {
                    vis.Info = null;
                }
            }
        }

        [OnMessageAttribute("WM_MAP_EDITOR_TOGGLE_TRIGGER_VISUALIZE")]
        public void ToggleVisualizer(object w, object l)
        {
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", (bool)w && (bool)l, "TOOLBAR_TRIGGER");
            // Already visible and asked to stay visible: only the mode changes, and the pool is
            // not rebuilt.
            if (Visible && 
                (bool)w) // update mode
            {
                SelectionMode = (bool)l;
                SelectedTrigger = null; // detail panel closes
                return;
            }
            Visible = (bool)w;
            if (Visible)
            {
                ShowTriggers((bool)l);
            }
            else
            {
                HideTriggers();
            }
        }

        [OnMessageAttribute("WM_MAP_EDITOR_TOGGLE_EDITOR_OBJECTS")]
        public void ToggleVisualizerActive(object w, object l)
        {
            bool setActive = true;
            try
            {
                setActive = (bool)w;
            } catch(System.Exception)
            {
                // skip
            }
            var val = w as string;
            if(!string.IsNullOrEmpty(val))
            {
                if(val == "true")
                {
                    setActive = true;
                }
                if (val == "false")
                {
                    setActive = false;
                }
                
            }
            foreach (var trigger in ListVisualizer)
            {
                trigger.gameObject.SetActive(setActive && Visible && trigger.HasTriggerInfo);
            }
            // Hiding the editor objects also drops the selection so the detail panel does not
            // point at a hidden box.
            if (!setActive)
            {
                SelectedTrigger = null;
            }
        }


        void Update()
        {
            if (!SelectionMode)
            {
                return;
            }
            if (IsPointerOverUIObject())
            {
                return;
            }
            RaycastHit info;
            var cam = CurrentBaseT<CameraController>.current;

            bool l2hResult = false;
            // Falls back to Camera.main when no camera controller is current.
            Ray ray = cam?cam.Cam.ScreenPointToRay(Input.mousePosition): Camera.main.ScreenPointToRay(Input.mousePosition);
            // Only colliders on the "Selectable" layer are hit; a hit object without a visualizer
            // component highlights nothing.
            var result = Physics.Raycast(ray, out info, Mathf.Infinity, LayerMask.GetMask(new string[] { "Selectable" }));
            if (result)
            {
                HighlightedTrigger = info.collider.GetComponent<MapEditTriggerVisualizer>();
                l2hResult = true;
            }
            else
            {
                HighlightedTrigger = null;
            }
            
            if (Input.GetMouseButtonDown(0))
            {
                // Clicking an object that is selectable but not a trigger keeps the current
                // selection, while clicking empty space clears it.
                if(l2hResult && HighlightedTrigger == null)
                {
                    // just leave it alone
                }
                else
                {
                    SelectedTrigger = HighlightedTrigger;
                }
            }
        }

        bool IsPointerOverUIObject()
        {
            var eventDataCurrentPosition = new PointerEventData(EventSystem.current);
            eventDataCurrentPosition.pressPosition = Input.mousePosition;
            eventDataCurrentPosition.position = Input.mousePosition;

            List<RaycastResult> results = new List<RaycastResult>();
            CanvasRayCaster.Raycast(eventDataCurrentPosition, results);
            return results.Count > 0;
        }

        public MapEditTriggerVisualizer GetTriggerVisualizer(ItemTriggerInfo trigger)
        {
            foreach(var vis in ListVisualizer)
            {
                if(vis.HasTriggerInfo && vis.Info == trigger)
                {
                    return vis;
                }
            }
            return null;
        }

        void Awake()
        {
            Share<MessageCenter>.shared.Register(this, true);
            ListVisualizer = new List<MapEditTriggerVisualizer>();
        }

        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);
        }
    }
}
