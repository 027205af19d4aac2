using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Assertions;

namespace Mivador.UI
{
    /// <summary>
    /// Lists the map's waypoints and routes and edits a copy of CustomWaypointParamData, reporting
    /// it through ActionOnParamUpdate. Data.ListID holds IDs of waypoints or routes only, never
    /// both, as chosen by Data.IsRoute.
    /// </summary>
    public class UI_MapEditAIManagement_WaypointSelector : MonoBehaviour
    {
        public bool AutoSave = true;

        [Space(10)]
        public UI_ConfigTabToggle TabToggle;
        public TestTiledMapEdit MapEditor;
        public Dictionary<string,UI_MapEditWaypointItem> DictWaypoints = new Dictionary<string,UI_MapEditWaypointItem>();
        public Dictionary<string,UI_MapEditRouteItem> DictRoutes = new Dictionary<string,UI_MapEditRouteItem>();

        public CustomWaypointParamData Data;

        public GameObject PrefabWaypoint;
        public GameObject PrefabRoute;
        public ScrollRect ContainerWaypoints;
        public ScrollRect ContainerRoutes;
        public Toggle TogRoute;
        public Toggle TogWaypoint;

        public Toggle TogIsRandom;
        public GameObject GORandomCount;
        public Text TxtRandomCount;

        private Stack<UI_MapEditWaypointItem> emptiedWaypoints = new Stack<UI_MapEditWaypointItem>();
        private Stack<UI_MapEditRouteItem> emptiedRoutes = new Stack<UI_MapEditRouteItem>();

        public Action<CustomWaypointParamData> ActionOnParamUpdate;
        public Action ActionOnTabClose;

        /// <summary>
        /// Falls back to a ScrollRect on this object, so both containers may end up the same
        /// ScrollRect.
        /// </summary>
        private void Awake() 
        {
            if (ContainerRoutes == null)
            {
                ContainerRoutes = GetComponent<ScrollRect>();
            }
            if (ContainerWaypoints == null)
            {
                ContainerWaypoints = GetComponent<ScrollRect>();
            }
        }

        /// <summary>
        /// Items are pooled rather than destroyed; a hidden item waits on the stack until
        /// GetNewPrefabWaypoint reuses it.
        /// </summary>
        private void RecollectWaypoint(UI_MapEditWaypointItem item)
        {
            if (item == null) return;
            item.gameObject.SetActive(false);
            emptiedWaypoints.Push(item);
        }

        private void RecollectRoute(UI_MapEditRouteItem item)
        {
            if (item == null) return;
            item.gameObject.SetActive(false);
            emptiedRoutes.Push(item);
        }

        /// <summary>
        /// A reused item is moved last so list order follows the order in which items were
        /// requested.
        /// </summary>
        private GameObject GetNewPrefabWaypoint()
        {
            if (emptiedWaypoints.TryPop(out UI_MapEditWaypointItem item))
            {
                item.transform.SetAsLastSibling();
                return item.gameObject;
            }
            return GameObject.Instantiate(PrefabWaypoint, ContainerWaypoints.content);
        }

        private GameObject GetNewPrefabRoute()
        {
            if (emptiedRoutes.TryPop(out UI_MapEditRouteItem item))
            {
                item.transform.SetAsLastSibling();
                return item.gameObject;
            }
            return GameObject.Instantiate(PrefabRoute, ContainerRoutes.content);
        }

        /// <summary>
        /// Returns every item to the pool, then rebuilds one item per map route and waypoint. Does
        /// nothing while no map is loaded, leaving the old items in place.
        /// </summary>
        public void RefreshWaypoints()
        {
            if (MapEditor == null) return;
            if (MapEditor.CurrentMapData == null) return;

            foreach (var item in DictWaypoints.Values)
            {
                RecollectWaypoint(item);
            }
            DictWaypoints.Clear();
            
            foreach (var item in DictRoutes.Values)
            {
                RecollectRoute(item);
            }
            DictRoutes.Clear();

            foreach (var pair in MapEditor.CurrentMapData.DictRoutes.Dict)
            {
                UI_MapEditRouteItem newRouteUI = GetNewPrefabRoute().GetComponent<UI_MapEditRouteItem>();
                newRouteUI.Init(pair.Value);
                // The handler reads Data when clicked, not when built, so toggling random mode
                // later changes how clicks act without a rebuild.
                newRouteUI.ActionOnSelectItem = (item) =>
                {
                    if (Data != null)
                    {
                        if (Data.RandomSelect)
                        {
                            OnSelectRoute(item);
                        }
                        else 
                        {
                            OnSingleSelectRoute(item);
                        }
                    }
                };
                newRouteUI.gameObject.SetActive(true);
                // Add throws on a duplicate ID, so IDs in the map data are assumed unique.
                DictRoutes.Add(pair.Value.ID, newRouteUI);
            }

            foreach (var pair in MapEditor.CurrentMapData.DictWaypoints.Dict)
            {
                UI_MapEditWaypointItem newWaypointUI = GetNewPrefabWaypoint().GetComponent<UI_MapEditWaypointItem>();
                newWaypointUI.Init(pair.Value);

                newWaypointUI.ActionOnSelectItem = (item) =>
                {
                    if (Data != null)
                    {
                        if (Data.RandomSelect)
                        {
                            OnSelectWaypoint(item);
                        }
                        else
                        {
                            OnSingleSelectWaypoint(item);
                        }
                    }
                };
                newWaypointUI.gameObject.SetActive(true);
                DictWaypoints.Add(pair.Value.ID, newWaypointUI);
            }
        }

        /// <summary>
        /// Passing null closes the selector: all visualizers are shown again and the escape action
        /// is dropped. Non-null works on a duplicate, so the caller's data only changes through
        /// ActionOnParamUpdate.
        /// </summary>
        public void Init(CustomWaypointParamData data)
        {
            Data = data?.Duplicate();
            if (TabToggle != null)
            {
                TabToggle._ToggleVisualize(data != null);
            }

            // Rebuilding first clears selection marks left by an earlier call before the new
            // selection is applied.
            RefreshWaypoints();
            foreach (var item in DictRoutes.Values)
            {
                // While editing, visualizers are hidden so that only the selected ones, shown
                // below, appear on the map.
                item.Route.Visualizer.gameObject.SetActive(data == null);
                item.Route.Visualizer.SetHighlight(false);
            }
            foreach (var item in DictWaypoints.Values)
            {
                item.Waypoint.Visualizer.gameObject.SetActive(data == null);
                item.Waypoint.Visualizer.SetHighlight(false);
            }

            if (data != null)
            {
                // Escape closes the selector through Init(null), which restores the visualizers.
                MapEditEscapeController.current.RegisterAction(() => 
                {
                    Init(null);
                }, "WAYPOINT_SELECT");
            }
            else 
            {
                MapEditEscapeController.current.UnregisterAction("WAYPOINT_SELECT");
                ActionOnTabClose?.Invoke();
                return;
            }
            

            if (data.IsRoute)
            {
                if (TogRoute != null)
                {
                    TogRoute.isOn = true;
                }
                foreach (var id in data.ListID)
                {
                    // IDs that no longer exist on the map are skipped but stay in ListID.
                    if (DictRoutes.TryGetValue(id, out UI_MapEditRouteItem item))
                    {
                        item.SetUISelect(true);
                        item.Route.Visualizer.gameObject.SetActive(true);
                        item.Route.Visualizer.SetHighlight(true);
                    }
                }
            }
            else 
            {
                if (TogWaypoint != null)
                {
                    TogWaypoint.isOn = true;
                }
                foreach (var id in data.ListID)
                {
                    if (DictWaypoints.TryGetValue(id, out UI_MapEditWaypointItem item))
                    {
                        item.SetUISelect(true);
                        item.Waypoint.Visualizer.gameObject.SetActive(true);
                        item.Waypoint.Visualizer.SetHighlight(true);
                    }
                }
            }

            // Setting TogIsRandom.isOn fires OnToggleIsRandom; the flag stops that from trimming
            // the list or saving during setup.
            notifyToggleRandom = false;
            if (TogIsRandom != null)
            {
                TogIsRandom.isOn = Data.RandomSelect;
            }
            if (GORandomCount != null)
            {
                GORandomCount.SetActive(Data.RandomSelect);
            }
            if (TxtRandomCount != null)
            {
                TxtRandomCount.text = "x" + Data.ListID.Count.ToString();
            }
            notifyToggleRandom = true;
        }

        private bool notifyToggleRandom = true;
        
        /// <summary>
        /// Turning random off keeps only the first ID. For example, IDs [a, b, c] become [a], and b
        /// and c are unhighlighted.
        /// </summary>
        public void OnToggleIsRandom(bool isOn)
        {
            if (!notifyToggleRandom) return;
            
            if (Data != null)
            {
                Data.RandomSelect = isOn;

                if (!isOn)
                {
                    while (Data.ListID.Count > 1)
                    {
                        if (Data.IsRoute)
                        {
                            if (DictRoutes.TryGetValue(Data.ListID[1], out UI_MapEditRouteItem item))
                            {
                                item.Route.Visualizer.SetHighlight(false);
                                item.Route.Visualizer.gameObject.SetActive(false);
                                item.SetUISelect(false);
                            }
                        }
                        else 
                        {
                            if (DictWaypoints.TryGetValue(Data.ListID[1], out UI_MapEditWaypointItem item))
                            {
                                item.Waypoint.Visualizer.SetHighlight(false);
                                item.Waypoint.Visualizer.gameObject.SetActive(false);
                                item.SetUISelect(false);
                            }
                        }
                        Data.ListID.RemoveAt(1);
                    }
                }
                if (GORandomCount != null)
                {
                    GORandomCount.SetActive(isOn);
                }
                if (TxtRandomCount != null)
                {
                    TxtRandomCount.text = "x" + Data.ListID.Count.ToString();
                }
            }
            if (AutoSave)
            {
                ActionOnParamUpdate?.Invoke(Data);
            }
        }

        /// <summary>
        /// Switching kinds drops the whole selection, since IDs of the other kind have no meaning
        /// here. Only the isOn event acts; the off event of the other toggle is ignored.
        /// </summary>
        public void OnSetWaypointMode(bool isOn)
        {
            if (isOn)
            {
                if (ContainerRoutes != null)
                {
                    ContainerRoutes.gameObject.SetActive(false);
                }
                if (ContainerWaypoints != null)
                {
                    ContainerWaypoints.gameObject.SetActive(true);
                }
                if (Data != null)
                {
                    // Already in waypoint mode: the selection is kept and nothing is saved.
                    if (Data.IsRoute == false) return;
                    
                    Data.IsRoute = false;
                    
                    foreach (string id in Data.ListID)
                    {
                        if (DictRoutes.TryGetValue(id, out UI_MapEditRouteItem item))
                        {
                            item.Route.Visualizer.SetHighlight(false);
                            item.Route.Visualizer.gameObject.SetActive(false);
                        }
                    }
                    Data.ListID.Clear();
                }

                
                if (DictWaypoints != null)
                {
                    foreach (var item in DictWaypoints.Values)
                    {
                        item.SetUISelect(false);
                    }
                }
                
                
                if (TxtRandomCount != null)
                {
                    TxtRandomCount.text = "x" + Data.ListID.Count.ToString();
                }
                if (AutoSave)
                {
                    ActionOnParamUpdate?.Invoke(Data);
                }
            }
        }
        public void OnSetRouteMode(bool isOn)
        {
            if (isOn)
            {
                if (ContainerRoutes != null)
                {
                    ContainerRoutes.gameObject.SetActive(true);
                }
                if (ContainerWaypoints != null)
                {
                    ContainerWaypoints.gameObject.SetActive(false);
                }
                if (Data != null)
                {
                    if (Data.IsRoute) return;

                    Data.IsRoute = true;
                    
                    foreach (string id in Data.ListID)
                    {
                        if (DictWaypoints.TryGetValue(id, out UI_MapEditWaypointItem item))
                        {
                            item.Waypoint.Visualizer.SetHighlight(false);
                            item.Waypoint.Visualizer.gameObject.SetActive(false);
                        }
                    }
                    Data.ListID.Clear();
                }
                    if (DictRoutes != null)
                    {
                        foreach (var item in DictRoutes.Values)
                        {
                            item.SetUISelect(false);
                        }
                    }

                    if (TxtRandomCount != null)
                    {
                        TxtRandomCount.text = "x" + Data.ListID.Count.ToString();
                    }
                    if (AutoSave)
                    {
                        ActionOnParamUpdate?.Invoke(Data);
                    }
            }
        }

        /// <summary>
        /// Single mode keeps at most one ID; choosing a new item replaces the old one, and clicking
        /// the selected item does nothing.
        /// </summary>
        public void OnSingleSelectWaypoint(UI_MapEditWaypointItem item)
        {
            if (Data != null)
            {
                if (Data.ListID.Contains(item.Waypoint.ID))
                {
                    return;
                }

                if (Data.ListID.Count > 0)
                {
                    if (DictWaypoints.TryGetValue(Data.ListID[0], out UI_MapEditWaypointItem currItem))
                    {
                        currItem.Waypoint.Visualizer.gameObject.SetActive(false);
                        currItem.Waypoint.Visualizer.SetHighlight(false);
                        currItem.SetUISelect(false);
                    }
                    Data.ListID.Clear();
                }
                
                Data.ListID.Add(item.Waypoint.ID);
                item.Waypoint.Visualizer.gameObject.SetActive(true);
                item.Waypoint.Visualizer.SetHighlight(true);
                item.SetUISelect(true);
                if (AutoSave)
                {
                    ActionOnParamUpdate?.Invoke(Data);
                }
            }
        }

        /// <summary>
        /// Random mode toggles the item in or out of the pool, and the count shows the pool size.
        /// </summary>
        public void OnSelectWaypoint(UI_MapEditWaypointItem item)
        {
            bool removed = false;
            if (Data != null)
            {
                removed = Data.ListID.Contains(item.Waypoint.ID);
                if (removed)
                {
                    Data.ListID.Remove(item.Waypoint.ID);
                    item.Waypoint.Visualizer.SetHighlight(false);
                    item.Waypoint.Visualizer.gameObject.SetActive(false);
                }
                else 
                {
                    Data.ListID.Add(item.Waypoint.ID);
                    item.Waypoint.Visualizer.gameObject.SetActive(true);
                    item.Waypoint.Visualizer.SetHighlight(true);
                }
            }
            item.SetUISelect(!removed);
            if (TxtRandomCount != null)
            {
                TxtRandomCount.text = "x" + Data.ListID.Count.ToString();
            }

            if (AutoSave)
            {
                ActionOnParamUpdate?.Invoke(Data);
            }
        }

        public void OnSingleSelectRoute(UI_MapEditRouteItem item)
        {
            if (Data != null)
            {
                if (Data.ListID.Contains(item.Route.ID))
                {
                    return;
                }

                if (Data.ListID.Count > 0)
                {
                    if (DictRoutes.TryGetValue(Data.ListID[0], out UI_MapEditRouteItem currItem))
                    {
                        currItem.Route.Visualizer.gameObject.SetActive(false);
                        currItem.Route.Visualizer.SetHighlight(false);
                        currItem.SetUISelect(false);
                    }
                    Data.ListID.Clear();
                }
                
                Data.ListID.Add(item.Route.ID);
                item.Route.Visualizer.gameObject.SetActive(true);
                item.Route.Visualizer.SetHighlight(true);
                item.SetUISelect(true);
                if (AutoSave)
                {
                    ActionOnParamUpdate?.Invoke(Data);
                }
            }
        }

        public void OnSelectRoute(UI_MapEditRouteItem item)
        {
            bool removed = false;
            if (Data != null)
            {
                removed = Data.ListID.Contains(item.Route.ID);
                if (removed)
                {
                    Data.ListID.Remove(item.Route.ID);
                    item.Route.Visualizer.SetHighlight(false);
                    item.Route.Visualizer.gameObject.SetActive(false);
                }
                else 
                {
                    Data.ListID.Add(item.Route.ID);
                    item.Route.Visualizer.gameObject.SetActive(true);
                    item.Route.Visualizer.SetHighlight(true);
                }
            }
            item.SetUISelect(!removed);
            if (TxtRandomCount != null)
            {
                TxtRandomCount.text = "x" + Data.ListID.Count.ToString();
            }

            if (AutoSave)
            {
                ActionOnParamUpdate?.Invoke(Data);
            }
        }

        /// <summary>
        /// Always sends Data, even with AutoSave off, then closes.
        /// </summary>
        public void OnClickSave()
        {

            ActionOnParamUpdate?.Invoke(Data);
            OnClosePanel();
        }

        public void OnClosePanel()
        {
            if (TabToggle != null)
            {
                TabToggle._ToggleVisualize(false);
            }
            MapEditEscapeController.current.UnregisterAction("WAYPOINT_SELECT");
            ActionOnTabClose?.Invoke();
        }

        public void TestInit()
        {
            if (Data != null)
            {
                Debug.Log(Data);
                Debug.Log(Data.IsRoute);
                foreach (var item in Data.ListID)
                {
                    Debug.Log(item);
                }   
            }
            Init(new CustomWaypointParamData());
        }
    }
}
