/*
 * Draws a route or waypoints for the map editor. The Init overloads reset per-node lists of grid
 * positions, IDs and colours, then InitInternal lays out the scene. It places marker items on
 * positions sampled from the NavMesh, computes NavMesh paths between consecutive nodes for the
 * dash line and its collider, and marks the nodes the path failed to reach. Two static members
 * link all instances. Invoking ActionOnUpdateVisualizer flags every live instance for a rebuild in
 * its next Update. While a preview is active, each Update polls PreviewCursorPos and redraws a
 * preview node and line. Focus, highlight and unfocus are passed down to every node item and to
 * the line's property block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cinemachine;
using Mivador.UI;
using UnityEngine;
using UnityEngine.AI;

namespace Mivador
{
    public class MapEditWaypointVisualizer : MonoBehaviour, IMapEditWidget
    {
        public enum EnumVisualizeMode
        {
            Waypoint = 0,
            Route = 1,
        }
        /// <summary>
        /// Shared cursor cell for every visualizer. Update compares it with previewPos each frame
        /// and redraws the preview only when the cell changes.
        /// </summary>
        public static Vector3Int PreviewCursorPos;
        /// <summary>
        /// Static multicast delegate; each instance adds RefreshVisualizer in Awake and removes it
        /// in OnDestroy.
        /// </summary>
        public static Action ActionOnUpdateVisualizer;
        
        /// <summary>
        /// Read only by TestInit.
        /// </summary>
        [SerializeField] CustomWaypointRouteData TestRouteData;
        /// <summary>
        /// Route or waypoint last passed to an Init overload; Clear sets it back to null.
        /// </summary>
        [NonSerialized] public CustomWaypointRouteData CurrentData;
        [SerializeField] private AnimatedDashLine _ASD;
        [SerializeField] private AnimatedDashLine _ASDPreview;
        [SerializeField] private LineColliderGenerator _LCG;
        public TestTiledMapEdit MapEditor;
        public GameObject PrefabRouteNodeItem;
        public GameObject ContainerRouteNode;
        public GameObject PreviewRouteNodeItem;
        public GameObject PreviewRouteNodeItem_ConnectionMark;
        public MapEditWaypointNodeItem StartNode;
        public MapEditWaypointNodeItem EndNode;
        public MapEditWaypointNodeItem WaypointItem;
        public Color ColorNodeNormal = Color.white;
        public Color ColorNodeHighlight = Color.white;
        public Color ColorRouteNormal = Color.white;
        public Color ColorRouteNotConnected = Color.white;
        /// <summary>
        /// Cursor cell the preview was last drawn for.
        /// </summary>
        private Vector3Int previewPos;
        /// <summary>
        /// Index at which a new node would be inserted; -1 means after the last node.
        /// </summary>
        private int previewIdx = -1;
        /// <summary>
        /// Local offset of the preview item, captured once in OnAwake and added to every sampled
        /// preview position.
        /// </summary>
        private Vector3 PreviewOffset = Vector3.zero;
        private Renderer _RendererPreviewNode = null;
        private Renderer _RendererPreviewWaypoint = null;

        public EnumVisualizeMode VisualizeMode = EnumVisualizeMode.Route;
        /// <summary>
        /// Pooled node items. They are only ever added, never destroyed, so the list can hold more
        /// items than there are positions.
        /// </summary>
        public List<MapEditWaypointNodeItem> ListRouteNodes;
        /// <summary>
        /// The lists below are indexed per node. ListRouteNodeIdx is refilled by CalculatePath with
        /// the cumulative corner count after each path segment. ListNodeColor[0] also colours the
        /// line and the preview.
        /// </summary>
        public List<Vector3Int> ListRoutePositions;
        public List<int> ListRouteNodeIdx;
        public List<string> ListRouteNodeID;
        public List<Color> ListNodeColor;
        public Color DefaultColor;
        public bool IsRouteLoop = false;
        /// <summary>
        /// NavMesh filter that OnAwake sets to the agent type whose settings are named "Common";
        /// every sample and path query uses it.
        /// </summary>
        private NavMeshQueryFilter _Filter;
        /// <summary>
        /// Set by RefreshVisualizer and consumed in Update, so several refresh requests in one
        /// frame cause one rebuild.
        /// </summary>
        private bool _NeedUpdate = false;
        bool _init = false;
        bool _focus = false;
        bool _previewActive = false;
        bool _highlight = false;
        
        /// <summary>
        /// Key under which this widget is exposed through IMapEditWidget.
        /// </summary>
        string IMapEditWidget.WidgetKey => "Route";
        
        /// <summary>
        /// Sets _UnFocused on every node item and on the dash line. The line value is written only
        /// when at least one node colour is loaded; otherwise its block is written back unchanged.
        /// </summary>
        public void SetItemUnfocused(bool unfocus)
        {
            if (StartNode != null)
            {
                StartNode.SetHidden(unfocus);
            }
            if (EndNode != null)
            {
                EndNode.SetHidden(unfocus);
            }
            if (WaypointItem != null)
            {
                WaypointItem.SetHidden(unfocus);
            }

            if (ListRouteNodes != null)
            {
                foreach (MapEditWaypointNodeItem mewi in ListRouteNodes)
                {
                    mewi.SetHidden(unfocus);
                }
            }
            
            if (_ASD != null)
            {
                MaterialPropertyBlock block = new MaterialPropertyBlock();
                _ASD.Lr.GetPropertyBlock(block);
                if (ListNodeColor.Count > 0)
                {
                    block.SetFloat("_UnFocused", unfocus ? 1 : 0);
                }
                _ASD.Lr.SetPropertyBlock(block);
            }
        }

        private void Awake()
        {
            // Runs the one-time filter setup before this instance can receive a refresh request.
            OnAwake();
            
            // Subscribes this instance so that a global refresh marks it for rebuild.
            if (ActionOnUpdateVisualizer == null)
            {
                ActionOnUpdateVisualizer = RefreshVisualizer;
            }
            else
            {
                ActionOnUpdateVisualizer += RefreshVisualizer;
            }
        }

        private void OnDestroy()
        {
            if (ActionOnUpdateVisualizer != null)
            {
                // Unsubscribes, so a destroyed instance is no longer called.
                ActionOnUpdateVisualizer -= RefreshVisualizer;
                if (ActionOnUpdateVisualizer != null)
                {
                    Delegate[] dels = ActionOnUpdateVisualizer.GetInvocationList();
                    if (dels == null || dels.Length == 0)
                    {
                        ActionOnUpdateVisualizer = null;
                    }
                }
            }
        }

        /// <summary>
        /// Defers the rebuild to Update instead of rebuilding inside the delegate call.
        /// </summary>
        private void RefreshVisualizer()
        {
            _NeedUpdate = true;
        }

        /// <summary>
        /// Safe to call repeatedly: the _init guard makes later calls return at once. It is also
        /// called from InitInternal and CalculatePath, so a visualizer initialised before its Awake
        /// still has a filter.
        /// </summary>
        private void OnAwake()
        {
            if (_init)
            {
                return;
            }
            _Filter = new NavMeshQueryFilter();
            for (int i = 0; i < NavMesh.GetSettingsCount(); i ++)
            {
                var s = NavMesh.GetSettingsByIndex(i);
                // The first settings entry named "Common" wins; areaMask -1 allows every area.
                if (NavMesh.GetSettingsNameFromID(s.agentTypeID) == "Common")
                {
                    _Filter.agentTypeID = s.agentTypeID;
                    _Filter.areaMask = -1;
                    break;
                }
            }
            // The preview item's starting local position becomes the offset applied to each
            // preview placement.
            if (PreviewRouteNodeItem != null)
            {
                PreviewOffset = PreviewRouteNodeItem.transform.localPosition;
            }
            _init = true;
        }

        private void Update()
        {
            // The preview is redrawn only on a cell change, not every frame.
            if (_previewActive)
            {
                if (previewPos != PreviewCursorPos)
                {
                    previewPos = PreviewCursorPos;
                    UpdatePreviewCursor();
                }
            }

            if (_NeedUpdate)
            {
                _NeedUpdate = false;
                // A global refresh rebuilds from the current lists with the stored editor.
                this.InitInternal(MapEditor, "");
            }
        }

        /// <summary>
        /// Creates any missing list, then empties the per-node lists and drops CurrentData.
        /// ListRouteNodes is left alone so its items are reused.
        /// </summary>
        private void Clear()
        {
            if (ListRoutePositions == null)
            {
                ListRoutePositions = new List<Vector3Int>();
            }

            if (ListRouteNodeIdx == null)
            {
                ListRouteNodeIdx = new List<int>();
            }

            if (ListRouteNodeID == null)
            {
                ListRouteNodeID = new List<string>();
            }

            if (ListNodeColor == null)
            {
                ListNodeColor = new List<Color>();
            }
            
            ListRouteNodeID.Clear();
            ListRoutePositions.Clear();
            ListRouteNodeIdx.Clear();
            ListNodeColor.Clear();
            CurrentData = null;
        }

        /// <summary>
        /// A null route is sent to the single-waypoint overload, which clears the view. A non-route
        /// entry is drawn as a single waypoint. A route gets one PreviewColor entry per point.
        /// </summary>
        public void Init(TestTiledMapEdit editor, CustomWaypointRouteData route)
        {
            if (route == null)
            {
                Init(editor, route, false);
                return;
            }
            if (!route.IsRoute)
            {
                Init(editor, route, true);
                return;
            }
            VisualizeMode = EnumVisualizeMode.Route;
            this.Clear();
            this.CurrentData = route;
            if (route.ListRoutePoints != null)
            {
                ListRoutePositions.AddRange(route.ListRoutePoints);
            }
            for (int i = 0; i < ListRoutePositions.Count; i++)
            {
                this.ListNodeColor.Add(route.PreviewColor);
            }
            // Keeps at least one colour even for a route with no points, so later reads of
            // ListNodeColor[0] find a value.
            if (ListNodeColor.Count == 0)
            {
                ListNodeColor.Add(route.PreviewColor);
            }
            this.IsRouteLoop = route.IsLoop;
            this.InitInternal(editor, route.Name);
        }

        /// <summary>
        /// Shows several waypoints at once, one per entry, using each entry's first point. An ID
        /// and a colour are added for every entry, but a position only for entries that have a
        /// point.
        /// </summary>
        public void Init(TestTiledMapEdit editor, IEnumerable<CustomWaypointRouteData> points)
        {
            VisualizeMode = EnumVisualizeMode.Waypoint;
            this.Clear();
            
            if (points == null)
            {
                this.InitInternal(editor, "");
                return;
            }
            foreach (CustomWaypointRouteData point in points)
            {
                if (point.ListRoutePoints.Count > 0)
                {
                    ListRoutePositions.Add(point.ListRoutePoints[0]);
                }
                ListRouteNodeID.Add(point.ID);
                this.ListNodeColor.Add(point.PreviewColor);
            }
            
            this.InitInternal(editor, "");
        }

        /// <summary>
        /// Shows one waypoint at the first point of the given data. A null point clears the view
        /// but still runs a rebuild.
        /// </summary>
        public void Init(TestTiledMapEdit editor, CustomWaypointRouteData point, bool isWaypoint)
        {
            VisualizeMode = EnumVisualizeMode.Waypoint;
            this.Clear();
            CurrentData = point;
            if (point == null)
            {
                this.InitInternal(editor, "");
                return;
            }
            if (point.ListRoutePoints.Count > 0)
            {
                ListRoutePositions.Add(point.ListRoutePoints[0]);
            }
            this.ListNodeColor.Add(point.PreviewColor);
            this.InitInternal(editor, point.Name);
        }
        
        /// <summary>
        /// Finds the nearest NavMesh point within 1 unit of pos for the "Common" agent filter.
        /// </summary>
        public bool SamplePosition(Vector3 pos, out NavMeshHit hit)
        {
            return NavMesh.SamplePosition(pos, out hit, 1f, _Filter);
        }
        
        public bool SamplePosition(Vector3Int pos, out NavMeshHit hit)
        {
            // Converts a grid index to a world position and normalises it before sampling.
            return SamplePosition(GameUtility.NormalizePositionV3(GameUtility.GridIndex2PositionV3(pos)), out hit);
        }

        /// <summary>
        /// Rebuilds the scene from the per-node lists. It returns early if there is no editor, no
        /// node prefab or no position list. In route mode it places node items; in waypoint mode it
        /// places WaypointItem. It then computes the path, updates the line, the collider and the
        /// connected marks, and reapplies focus and highlight.
        /// </summary>
        protected void InitInternal(TestTiledMapEdit editor, string name)
        {
            OnAwake();
            
            if (editor != null)
            {
                MapEditor = editor;
            }
            if (MapEditor == null)
            {
                return;
            }

            if (PrefabRouteNodeItem == null)
            {
                return;
            }

            if (ListRoutePositions == null)
            {
                return;
            }

            List<Vector3> allPoints = new List<Vector3>();

            int routeLength;
            List<Vector3> path;
            if (VisualizeMode == EnumVisualizeMode.Route)
            {
                if (ContainerRouteNode != null)
                {
                    ContainerRouteNode.SetActive(true);
                }
                if (WaypointItem != null)
                {
                    WaypointItem.gameObject.SetActive(false);
                }
                Transform tParent = transform;
                if (ContainerRouteNode != null)
                {
                    tParent = ContainerRouteNode.transform;
                }
                // Grows the pool until every position has an item; surplus items from earlier,
                // longer routes stay and are hidden below.
                while (ListRouteNodes.Count < ListRoutePositions.Count)
                {
                    GameObject goNodePoint = Instantiate(PrefabRouteNodeItem, tParent);
                    MapEditWaypointNodeItem nodeItem = goNodePoint.GetComponent<MapEditWaypointNodeItem>();
                    ListRouteNodes.Add(nodeItem);
                }
                
                if (this.StartNode != null)
                {
                    // StartNode is shown on open routes that have a node; EndNode only when there
                    // are at least two positions.
                    this.StartNode.gameObject.SetActive(!IsRouteLoop && ListRouteNodes.Count > 0);
                }
                if (this.EndNode != null)
                {
                    this.EndNode.gameObject.SetActive(!IsRouteLoop && ListRoutePositions.Count > 1);
                }
                
                for (int i = 0; i < ListRouteNodes.Count; i ++)
                {
                    var nodeActive = i < ListRoutePositions.Count;
                    var nodeItem = ListRouteNodes[i];
                    // On an open route, the first and last positions use StartNode and EndNode,
                    // and the pooled item at that index is hidden. Example: 3 positions gives
                    // StartNode at 0, pooled item 1 at 1 and EndNode at 2. A single position uses
                    // only StartNode, because the end case needs i > 0.
                    if (!IsRouteLoop)
                    {
                        if (i == 0 && StartNode != null)
                        {
                            nodeItem.gameObject.SetActive(false);
                            nodeItem = StartNode;
                        }
                        if (i == ListRoutePositions.Count - 1 && i > 0 && EndNode != null)
                        {
                            nodeItem.gameObject.SetActive(false);
                            nodeItem = EndNode;
                        }
                    }
                    
                    nodeItem.gameObject.SetActive(nodeActive);
                    if (nodeActive)
                    {
                        Vector3 nodePos = GameUtility.NormalizePositionV3(GameUtility.GridIndex2PositionV3(ListRoutePositions[i]));
                        NavMeshHit pos;
                        // Snaps the node onto the NavMesh; if sampling fails, the error is logged
                        // and the unsnapped grid position is kept.
                        if (SamplePosition(nodePos, out pos))
                        {
                            nodePos = pos.position;
                        }
                        else
                        {
                            Debug.LogError("Point #" + i + " sample failed.");
                        }
                        nodeItem.transform.position = nodePos;
                        nodeItem.WaypointIdx = i;
                        if (ListRouteNodeID != null && i < ListRouteNodeID.Count)
                        {
                            nodeItem.WaypointID = ListRouteNodeID[i];
                        }
                        else
                        {
                            nodeItem.WaypointID = "";
                        }
                        if (ListNodeColor != null && i < ListNodeColor.Count)
                        {
                            nodeItem.SetColor(ListNodeColor[i]);
                        }
                        else
                        {
                            nodeItem.SetColor(DefaultColor);
                        }
                        // Resets any selection state left from before the rebuild.
                        nodeItem.SetState(MapEditWaypointNodeItem.EnumNodeState.Normal);
                        allPoints.Add(nodePos);
                    }
                }
            }
            else
            {
                if (ContainerRouteNode != null)
                {
                    ContainerRouteNode.SetActive(false);
                }
                if (WaypointItem != null)
                {
                    WaypointItem.gameObject.SetActive(true);
                    if (ListRoutePositions.Count > 0)
                    {
                        // The waypoint marker is not snapped to the NavMesh, unlike route nodes.
                        WaypointItem.transform.position = GameUtility.NormalizePositionV3(GameUtility.GridIndex2PositionV3(ListRoutePositions[0].x0z()));
                    }
                    if (ListNodeColor != null && ListNodeColor.Count > 0)
                    {
                        WaypointItem.SetColor(ListNodeColor[0]);
                    }
                    else
                    {
                        WaypointItem.SetColor(DefaultColor);
                    }
                    WaypointItem.SetState(MapEditWaypointNodeItem.EnumNodeState.Normal);
                }
            }
            
            // Closes a loop by repeating the first point. Example: 3 nodes give 4 points and 3
            // path segments, the last back to the start.
            if (IsRouteLoop && allPoints.Count > 1)
            {
                allPoints.Add(allPoints[0]);
            }
            // Cleared here because CalculatePath only appends.
            this.ListRouteNodeIdx.Clear();
            routeLength = CalculatePath(allPoints, out path);
            if (this._ASD != null)
            {
                // The line shows only in route mode with two or more points, but it is given the
                // path in every case.
                _ASD.gameObject.SetActive(allPoints.Count > 1 && VisualizeMode == EnumVisualizeMode.Route);
                _ASD.WayPoints = path;
                if (ListNodeColor.Count > 0)
                {
                    _ASD.SetColor(ListNodeColor[0]);
                }

                if (_LCG != null)
                {
                    _LCG.ASD = _ASD;
                    // The collider is built from the line and the per-segment corner counts in
                    // ListRouteNodeIdx.
                    _LCG.UpdateCollider(ListRouteNodeIdx);
                }
            }
            
            if (this.ListRouteNodes.Count > 0)
            {
                for (int i = 0; i < ListRoutePositions.Count && i < ListRouteNodes.Count; i++)
                {
                    // routeLength counts the nodes the path reached. Example: 4 nodes where
                    // segment 1→2 fails gives routeLength 2, so nodes 0 and 1 are connected and
                    // nodes 2 and 3 are not.
                    ListRouteNodes[i].SetConnected(i < routeLength);
                }
            }

            if (this.EndNode != null)
            {
                // EndNode takes the index of the last position, because on open routes it stands
                // in for the pooled item there.
                this.EndNode.SetConnected(this.ListRoutePositions.Count - 1 < routeLength);
            }

            // Reapplies the stored flags, so new or swapped node items match the current focus and
            // highlight.
            this.SetHighlight(this._highlight);
            this.SetFocus(this._focus);
        }
        
        
        /// <summary>
        /// Computes one NavMesh path per pair of consecutive points and appends each segment's
        /// corners, including the corners of a failed segment, then stops at the first failure.
        /// After each segment it records the running corner count. Example: segments with 3 and 4
        /// corners give [3, 7]. The return value is the index of the last segment tried plus one,
        /// which is the point count when all segments succeed, 1 for a single point, and 0 for
        /// none.
        /// </summary>
        private int CalculatePath(List<Vector3> waypoints, out List<Vector3> calculatedPath)
        {
            OnAwake();
            calculatedPath = new List<Vector3>(0);
            if (waypoints == null)
            {
                return 0;
            }
            if (waypoints.Count > 0)
            {
                NavMeshPath segment = new NavMeshPath();
                bool success = true;
                int pointCount = 0;
                for (pointCount = 0; pointCount < waypoints.Count - 1; pointCount++)
                {
                    bool idx = NavMesh.CalculatePath(waypoints[pointCount], waypoints[pointCount + 1], _Filter, segment);
                    if (segment.status != NavMeshPathStatus.PathComplete)
                    {
                        Debug.LogError("Route #" + (pointCount + 1) + " calculate failed. " + segment.status + " " + idx);
                        success = false;
                    }

                    calculatedPath.AddRange(segment.corners);
                    this.ListRouteNodeIdx.Add(calculatedPath.Count);
                    segment.ClearCorners();

                    if (!success)
                    {
                        break;
                    }
                }

                return pointCount + 1;
            }

            return 0;
        }

        /// <summary>
        /// Gives the node at nodeIdx the selected state and every other pooled item otherNodeState;
        /// an index of -1 or one out of range selects none. StartNode and EndNode are not changed.
        /// </summary>
        public void SelectNode(int nodeIdx, MapEditWaypointNodeItem.EnumNodeState selectedNodeState, MapEditWaypointNodeItem.EnumNodeState otherNodeState = MapEditWaypointNodeItem.EnumNodeState.Normal)
        {
            for (int i = 0; i < this.ListRouteNodes.Count; i++)
            {
                if (i == nodeIdx)
                {
                    this.ListRouteNodes[i].SetState(selectedNodeState);
                }
                else
                {
                    this.ListRouteNodes[i].SetState(otherNodeState);
                }
            }
        }
        
        /// <summary>
        /// Looks up the ID in ListRouteNodeID when that list exists (Clear always creates it), and
        /// otherwise in the items' WaypointID. An unknown ID yields -1.
        /// </summary>
        public void SelectNode(string nodeID, MapEditWaypointNodeItem.EnumNodeState selectedNodeState, MapEditWaypointNodeItem.EnumNodeState otherNodeState = MapEditWaypointNodeItem.EnumNodeState.Normal)
        {
            int nodeIdx = -1;
            if (ListRouteNodeID != null)
            {
                nodeIdx = ListRouteNodeID.IndexOf(nodeID);
            }
            else
            {
                nodeIdx = this.ListRouteNodes.FindIndex(i => i.WaypointID == nodeID);
            }

            SelectNode(nodeIdx, selectedNodeState, otherNodeState);
        }

        /// <summary>
        /// Shows the preview object that matches the mode, then redraws it.
        /// </summary>
        public void UpdatePreviewCursor()
        {
            if (WaypointItem != null)
            {
                WaypointItem.gameObject.SetActive(VisualizeMode == EnumVisualizeMode.Waypoint);
            }
            if (PreviewRouteNodeItem != null)
            {
                PreviewRouteNodeItem.SetActive(VisualizeMode == EnumVisualizeMode.Route);
            }

            switch (VisualizeMode)
            {
                case EnumVisualizeMode.Waypoint:
                {
                    UpdatePreviewWaypoint();
                    break;
                }
                case EnumVisualizeMode.Route:
                {
                    UpdatePreviewNode();
                    break;
                }
            }
        }

        /// <summary>
        /// Moves WaypointItem to the cursor cell plus the preview offset when that cell is on the
        /// NavMesh, and hides it otherwise. The position used is the unsnapped grid position.
        /// </summary>
        public void UpdatePreviewWaypoint()
        {
            if (WaypointItem == null)
            {
                return;
            }
            int occu = -1;
            
            if (ListRoutePositions != null)
            {
                occu = ListRoutePositions.FindIndex(i => i.x0z() == previewPos.x0z());
            }

            if (_ASDPreview != null)
            {
                _ASDPreview.gameObject.SetActive(false);
            }

            Vector3 pos = GameUtility.NormalizePositionV3(GameUtility.GridIndex2PositionV3(previewPos.x0z()));
            bool success = SamplePosition(pos, out _);
            WaypointItem.gameObject.SetActive(success);
            if (success)
            {
                WaypointItem.transform.position = pos + PreviewOffset;
            }
        }
        
        /// <summary>
        /// Shows the preview node at the sampled cursor position unless the cell already holds a
        /// node (compared after x0z on both sides) or is off the NavMesh. It also draws the preview
        /// line through the neighbours of the insertion point.
        /// </summary>
        public void UpdatePreviewNode()
        {
            if (PreviewRouteNodeItem == null)
            {
                return;
            }

            bool occu = false;
            if (ListRoutePositions != null)
            {
                occu = ListRoutePositions.FindIndex(i => i.x0z() == previewPos.x0z()) > -1;
            }

            Vector3 pos = GameUtility.NormalizePositionV3(GameUtility.GridIndex2PositionV3(previewPos));
            bool success = SamplePosition(pos, out var hit);
            if (success)
            {
                pos = hit.position;
                PreviewRouteNodeItem.transform.position = pos + PreviewOffset;   
            }
            
            PreviewRouteNodeItem.gameObject.SetActive(!occu && success);

            if (_RendererPreviewNode == null)
            {
                _RendererPreviewNode = PreviewRouteNodeItem.GetComponent<Renderer>();
            }

            if (_RendererPreviewNode != null)
            {
                MaterialPropertyBlock block = new MaterialPropertyBlock();
                _RendererPreviewNode.GetPropertyBlock(block);
                // The preview takes the colour of the first node.
                if (ListNodeColor.Count > 0)
                {
                    block.SetColor("_Color", ListNodeColor[0]);
                }
                _RendererPreviewNode.SetPropertyBlock(block);
            }

            int idx = this.previewIdx;
            
            if (ListRoutePositions != null && _ASDPreview != null)
            {
                // previewIdx -1 appends, and the index is clamped to 0..Count. Example: 3
                // positions with idx 3 give [node 2, cursor], plus node 0 on a loop. idx 1 gives
                // [node 0, cursor, node 1].
                if (idx < 0)
                {
                    idx = ListRoutePositions.Count;
                }
                List<Vector3> allPoints = new List<Vector3>();
                if (!occu && success)
                {
                    idx = Mathf.Clamp(idx, 0, ListRoutePositions.Count);
                    if (idx > 0)
                    {
                        allPoints.Add(GameUtility.NormalizePositionV3(GameUtility.GridIndex2PositionV3(ListRoutePositions[idx - 1])));
                    }

                    allPoints.Add(GameUtility.NormalizePositionV3(GameUtility.GridIndex2PositionV3(previewPos)));
                    
                    if (idx < ListRoutePositions.Count)
                    {
                        allPoints.Add(GameUtility.NormalizePositionV3(GameUtility.GridIndex2PositionV3(ListRoutePositions[idx])));
                    }
                    else if (IsRouteLoop && ListRoutePositions.Count > 0)
                    {
                        allPoints.Add(GameUtility.NormalizePositionV3(GameUtility.GridIndex2PositionV3(ListRoutePositions[0])));
                    }
                }
                
                
                // CalculatePath appends to ListRouteNodeIdx, so the preview's entries are removed
                // again to keep the route's indices for the collider.
                int nodeIdxCount = ListRouteNodeIdx.Count;
                var routeLength = CalculatePath(allPoints, out List<Vector3> path);
                ListRouteNodeIdx.RemoveRange(nodeIdxCount, ListRouteNodeIdx.Count - nodeIdxCount);
                if (PreviewRouteNodeItem_ConnectionMark != null)
                {
                    // && binds before ||, so the mark shows when the cursor is off the NavMesh, or
                    // when the route has nodes and the first preview segment did not complete. An
                    // occupied cell gives no points and routeLength 0, so the mark shows for it as
                    // well.
                    PreviewRouteNodeItem_ConnectionMark.SetActive(
                        routeLength < 2 && ListRoutePositions.Count > 0 || !success);
                }
                _ASDPreview.gameObject.SetActive(path.Count > 0);
                _ASDPreview.WayPoints = path;
            }
        }

        /// <summary>
        /// Ignores an unchanged index, and redraws only while the preview is on.
        /// </summary>
        public void UpdatePreviewIdx(int idx)
        {
            if (previewIdx == idx)
            {
                return;
            }
            previewIdx = idx;
            if (_previewActive)
            {
                UpdatePreviewCursor();
            }
        }

        public void TogglePreviewNode(bool active)
        {
            _previewActive = active;
            if (active)
            {
                // Syncs with the shared cursor first, so the first draw does not wait for Update
                // to see a change.
                previewPos = PreviewCursorPos;
                UpdatePreviewCursor();
            }
            else
            {
                if (PreviewRouteNodeItem != null)
                {
                    PreviewRouteNodeItem.gameObject.SetActive(false);
                }
                if (this.VisualizeMode == EnumVisualizeMode.Waypoint)
                {
                    // In waypoint mode the preview moved WaypointItem, so a rebuild puts it back
                    // at the stored waypoint.
                    this.InitInternal(MapEditor, "");
                }

                if (this._ASDPreview != null)
                {
                    this._ASDPreview.gameObject.SetActive(false);
                }
            }
        }
        
        /// <summary>
        /// Nodes get the raw focus flag and combine it with their own highlight. The line uses
        /// focus or highlight for the tint and only focus for the outline, and is written only when
        /// a node colour exists.
        /// </summary>
        public void SetFocus(bool focus)
        {
            _focus = focus;
            if (_highlight)
            {
                focus = true;
            }
            if (ListRouteNodes != null)
            {
                foreach (MapEditWaypointNodeItem n in ListRouteNodes)
                {
                    n.SetFocus(_focus);
                }
            }
            if (this.StartNode != null)
            {
                this.StartNode.SetFocus(_focus);
            }
            if (this.EndNode != null)
            {
                this.EndNode.SetFocus(_focus);
            }
            if (this.WaypointItem != null)
            {
                this.WaypointItem.SetFocus(_focus);
            }
            if (this._ASD != null)
            {
                MaterialPropertyBlock block = new MaterialPropertyBlock();
                _ASD.Lr.GetPropertyBlock(block);
                if (ListNodeColor.Count > 0)
                {
                    block.SetFloat("_TintColor", focus ? 1 : 0);
                    block.SetFloat("_UseOutline", _focus ? 1 : 0);
                }
                _ASD.Lr.SetPropertyBlock(block);
            }
        }
        
        /// <summary>
        /// Mirrors SetFocus: nodes get the raw highlight flag, and the line's tint follows
        /// highlight or focus. Here the line is written regardless of the colour count.
        /// </summary>
        public void SetHighlight(bool highlight)
        {
            _highlight = highlight;
            if (_focus)
            {
                highlight = true;
            }
            if (ListRouteNodes != null)
            {
                foreach (MapEditWaypointNodeItem n in ListRouteNodes)
                {
                    n.SetHighlight(_highlight);
                }
            }
            if (this.StartNode != null)
            {
                this.StartNode.SetHighlight(_highlight);
            }
            if (this.EndNode != null)
            {
                this.EndNode.SetHighlight(_highlight);
            }
            if (this.WaypointItem != null)
            {
                this.WaypointItem.SetHighlight(_highlight);
            }
            if (this._ASD != null)
            {
                MaterialPropertyBlock block = new MaterialPropertyBlock();
                _ASD.Lr.GetPropertyBlock(block);
                block.SetFloat("_TintColor", highlight ? 1 : 0);
                block.SetFloat("_UseOutline", _focus ? 1 : 0);
                _ASD.Lr.SetPropertyBlock(block);
            }
        }

        // ** For Debug **
        public void TestInit()
        {
            // Rebuilds with the editor's static current instance and the serialized test route.
            Init(TestTiledMapEdit.current, TestRouteData);
        }
    }
}
