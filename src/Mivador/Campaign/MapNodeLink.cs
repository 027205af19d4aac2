/*
 * Connects two map nodes, held as a left and right node ID, and draws the link between them with a
 * LineRenderer and/or a dot generator. Node objects are looked up through MapNodeMgr on every
 * access, so each property reflects the nodes' current state. When a manager record (_Item) is
 * attached, the IDs and cost live in that record. Enabling registers the link with the shared
 * manager and schedules one redraw for the next Update. UpdateLine then pushes positions, derived
 * state and visibility to the renderers, and AsyncRevealLink animates the dots in or redraws at
 * once.
 */
using UnityEngine;

namespace Mivador.Campaign
{
    public class MapNodeLink : MonoBehaviour
    {
        /// <summary>
        /// Both masks are tested against the integer values of the two endpoint states in
        /// LinkState; HighlightMask covers two bits.
        /// </summary>
        private const int HighlightMask = 6;
        private const int UpMask = 8;

        private EnumNodeStatus _CurrentState;
        /// <summary>
        /// Set on enable and cleared by UpdateLine, so Update redraws once after enabling and not
        /// every frame.
        /// </summary>
        public bool _UpdateLine;

        public string _NodeIDL;

        public string _NodeIDR;

        /// <summary>
        /// When set, this record supplies the IDs and cost; writes still go to the local fields
        /// too, so they match if the record is later cleared.
        /// </summary>
        [System.NonSerialized]
        public MapNodeMgr.ItemNodeLink _Item;

        public int _Cost = 1;

        public LineRenderer LR;

        public MapNodeLinkGenerate LG;

        [Range(1.0f, 10.0f)]
        public float RevealSpeed = 1.0f;

        private Vector3[] TempNodeList = new Vector3[2];
        /// <summary>
        /// The getter prefers the attached record, while the setter writes both places; NodeIDR
        /// follows the same rule.
        /// </summary>
        public string NodeIDL
        {
            get
            {
                if (_Item != null)
                    return _Item.NodeIDL;
                return _NodeIDL;
            }
            set
            {
                if (_Item != null)
                    _Item.NodeIDL = value;
                _NodeIDL = value;
            }
        }

        public string NodeIDR
        {
            get
            {
                if (_Item != null)
                    return _Item.NodeIDR;
                return _NodeIDR;
            }
            set
            {
                if (_Item != null)
                    _Item.NodeIDR = value;
                _NodeIDR = value;
            }
        }

        public int Cost
        {
            get
            {
                if (_Item != null)
                    return _Item.LinkCost;
                return _Cost;
            }
        }

        public MapNode NodeL
        {
            // Resolved by key on every read; assigning null clears the ID instead of keeping a
            // stale one.
            get { return MapNodeMgr.NodeByKey(NodeIDL); }
            set
            {
                if (value == null)
                    NodeIDL = null;
                else
                    NodeIDL = value.NodeID;
            }
        }

        public MapNode NodeR
        {
            get { return MapNodeMgr.NodeByKey(NodeIDR); }
            set
            {
                if (value == null)
                    NodeIDR = null;
                else
                    NodeIDR = value.NodeID;
            }
        }

        public bool IsLinkActive
        {
            // True only when both ends resolve and both node GameObjects are active in the
            // hierarchy.
            get
            {
                if (NodeL == null)
                    return false;
                if (!NodeL.gameObject.activeInHierarchy)
                    return false;
                if (NodeR == null)
                    return false;
                if (!NodeR.gameObject.activeInHierarchy)
                    return false;
                return true;
            }
        }

        public bool Visited
        {
            // Both ends must be visited; a missing node counts as not visited.
            get
            {
                var nodeL = NodeL;
                var nodeR = NodeR;
                var stateColorL = false;
                var stateColorR = false;
                if (nodeL != null)
                    stateColorL = nodeL.Visited;
                if (nodeR != null)
                    stateColorR = nodeR.Visited;
                return stateColorL && stateColorR;
            }
        }

        public bool Revealed
        {
            // Same both-ends rule as Visited, applied to the nodes' Revealed flags.
            get
            {
                var nodeL = NodeL;
                var nodeR = NodeR;
                var stateColorL = false;
                var stateColorR = false;
                if (nodeL != null)
                    stateColorL = nodeL.Revealed;
                if (nodeR != null)
                    stateColorR = nodeR.Revealed;
                return stateColorL && stateColorR;
            }
        }

        public EnumNodeStatus LinkState
        {
            // Combines the visited flag of both ends with a highlight test that reads the left
            // state's HighlightMask bits against the right state's.
            get
            {
                var nodeL = NodeL;
                var nodeR = NodeR;
                var stateColorL = false;
                var stateColorR = false;
                if (nodeL != null)
                    stateColorL = nodeL.Visited;
                if (nodeR != null)
                    stateColorR = nodeR.Visited;

                bool isVisited = stateColorL && stateColorR;

                EnumNodeStatus stateL = EnumNodeStatus.Invalid;
                EnumNodeStatus stateR = EnumNodeStatus.Invalid;
                if (nodeL != null)
                    stateL = nodeL.currentState;
                if (nodeR != null)
                    stateR = nodeR.currentState;

                bool isAnyHighlighted = ((int)stateL & HighlightMask) > 0;
                bool isAnyReachable = ((int)stateR & HighlightMask) > 0;
                // Highlighted requires a HighlightMask bit on both sides, one from each endpoint.
                bool isAllHighlighted = isAnyHighlighted && isAnyReachable;
                bool isDownLink = ((int)stateL & UpMask) > 0;
                bool isUplink = ((int)stateR & UpMask) > 0;
                bool isSameline = isDownLink || isUplink;
                bool isDownlinkOnly = isDownLink && !isAnyHighlighted;
                bool isUplinkOnly = isUplink && !isAnyReachable;

                // Without a full highlight, the link is only invalidated when an endpoint carries
                // the UpMask bit but no HighlightMask bit of its own.
                if (!isAllHighlighted)
                {
                    isSameline = isDownlinkOnly || isUplinkOnly;
                }

                EnumNodeStatus currentState = 0;
                if (isVisited)
                    currentState |= EnumNodeStatus.Visited;
                if (isAllHighlighted)
                    currentState |= EnumNodeStatus.Highlighted;
                // Invalid replaces any visited or highlighted bits; for example left 10 and right
                // 4 are both highlighted, and left has bit 8, so the result is Invalid.
                if (isSameline)
                    currentState = EnumNodeStatus.Invalid;

                return currentState;
            }
        }
        /// <summary>
        /// Matches the key against either end, so direction does not matter; EndAt therefore gives
        /// the same answer.
        /// </summary>
        public virtual bool StartFrom(string key)
        {
            if (NodeIDL == key || NodeIDR == key)
                return true;
            return false;
        }
        public virtual bool EndAt(string key)
        {
            return StartFrom(key);
        }
        private void Update()
        {
            if (_UpdateLine)
                UpdateLine();
        }

        void Awake()
        {

        }

        private void OnEnable()
        {
            // Registration is paired with UnRegister in OnDisable, so a link is known to the
            // manager only while enabled.
            Share<MapNodeMgr>.shared.Register(this);
            _UpdateLine = true;
        }

        private void OnDisable()
        {
            Share<MapNodeMgr>.shared.UnRegister(this);
        }

        public void UpdateState(EnumNodeStatus state)
        {
            // Visited is passed alongside the state so the generator can add the visited flag to
            // every dot.
            _CurrentState = state;
            if (LG != null)
                LG.UpdateState(state, Visited);
        }

        public void UpdateState()
        {
            UpdateState(LinkState);
        }

        public void UpdateLine()
        {
            var nodeL = NodeL;
            var nodeR = NodeR;
            // A missing endpoint leaves that slot at its previous position, which is the zero
            // vector before the first draw.
            if (nodeL != null)
                TempNodeList[0] = nodeL.transform.position;
            if (nodeR != null)
                TempNodeList[1] = nodeR.transform.position;
            if (LR != null)
            {
                LR.positionCount = 2;
                LR.SetPositions(TempNodeList);
            }

            if (LG != null)
            {
                // The dots are laid out first, then their state is set, then visibility;
                // SetVisible acts on the pool UpdateLink has just sized.
                LG.UpdateLink(TempNodeList[0], TempNodeList[1]);
                LG.UpdateState(LinkState, Visited);
                LG.SetVisible(Revealed);
            }
            _UpdateLine = false;
        }

        public static MapNodeLink CreateLink(GameObject prefab, string idl, string idr)
        {
            // IDs are assigned before SetActive(true). When the prefab lacks the component, the
            // instance is still activated and left in the scene, and null is returned.
            var go = Instantiate(prefab);
            var comp = go.GetComponent<MapNodeLink>();
            if (comp != null)
            {
                comp.NodeIDL = idl;
                comp.NodeIDR = idr;
                go.SetActive(true);
                return comp;
            }
            go.SetActive(true);
            return null;
        }

        public AsyncProgress AsyncRevealLink(string endAt)
        {
            // When the reveal ends at the left node, the dot order is reversed so it runs from
            // right to left. Without a generator the line is drawn at once and an already finished
            // progress is returned.
            if (LG != null)
                return LG.AsyncRevealLink(RevealSpeed, endAt == NodeIDL);
            else
            {
                UpdateLine();
                return new AsyncProgress(() => { return 1.0f; }, () => { return true; });
            }
        }
    }
}
