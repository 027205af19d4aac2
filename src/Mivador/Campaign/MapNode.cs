/*
 * Represents one clickable node on a campaign map and the pieces standing on it. When the runtime
 * record _Item is attached, reads and writes of neighbours, reveal and visit state, events and
 * occupants go through that record and are resolved by key through MapNodeMgr; without it, the
 * serialized fields set in the Inspector are used. Pieces arrive through OnEnterNode, which adds
 * them to the occupant list, reports encounters, warps pieces to the opposite node, rearranges
 * occupants and starts a required event or offers optional ones. The chosen event key is held in
 * EventListening until OnApplyEventResult receives a matching key. Reveal runs as a coroutine that
 * AsyncRevealNode exposes as an AsyncProgress.
 */
using Mivador.Unit;
using Homebrew;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.Campaign
{
    public class MapNode : MonoBehaviour, IMapNodeEventHandler, IVirtualCursorInteraction
    {
        /// <summary>
        /// The base state last passed to UpdateState, without the Selected or Visited flags, so the
        /// Visited setter can reapply it with fresh flags.
        /// </summary>
        [HideInInspector]
        public EnumNodeStatus currentState;
        /// <summary>
        /// Read by UpdateState to add Selected and remove Highlighted; changing it has no visible
        /// effect until UpdateState runs again.
        /// </summary>
        [HideInInspector]
        public bool selected;

        [Header("预制体参数")]
        public MapNodeEventMarker? EventMarker;
        public OppositeNodeIndicator? BlockIndicator;
        public NodeStateSwitch? StateSwitch;

        /// <summary>
        /// Serializable pair of an event key and its event type, used as the element type of
        /// ListNodeEvents.
        /// </summary>
        [Serializable]
        public class ItemEventTrigger
        {
            public string EventKey;
            public EnumNodeEventType EventType;
        }


        /// <summary>
        /// Fallback block, used by NodeBlock only when _Item is null or its block key resolves to
        /// nothing.
        /// </summary>
        [Space(10)]
        [Header("节点所在区块")]
        public MapNodeBlock _NodeBlock;

        // 相连节点（文件 Map）
        [Space(5)]
        [Header("相连节点")]
        [Foldout("Node in directions")]
        public MapNode _NodeN;
        [Foldout("Node in directions")]
        public MapNode _NodeE;
        [Foldout("Node in directions")]
        public MapNode _NodeS;
        [Foldout("Node in directions")]
        public MapNode _NodeW;
        /// <summary>
        /// Link to the matching node in another block; used by the teleport in OnEnterNode and by
        /// the safety check in IsNodeSafe.
        /// </summary>
        [Header("另一区块的对应节点")]
        public MapNode _NodeOpposite;

        /// <summary>
        /// Key under which other nodes, links and the manager look up this node, for example when a
        /// neighbour setter stores value.NodeID.
        /// </summary>
        [Space(10)]
        [Header("节点ID")]
        public string NodeID;

        /// <summary>
        /// Only consulted by Revealed while _Item is null; the Revealed setter keeps it as the
        /// inverse of the assigned value.
        /// </summary>
        [Header("隐藏节点？")]
        public bool NodeHidden;

        // 节点详细信息
        [Header("节点详细信息")]
        public MapNodeProfile? OverrideProfile;

        /// <summary>
        /// Last fallback in Profile, after OverrideProfile and _Item.NodeProfile.
        /// </summary>
        public MapNodeProfileItem _Profile;

        /// <summary>
        /// Runtime record for this node; not serialized, so it has to be attached at run time. Once
        /// it is set, it takes over from the Inspector fields in almost every property below.
        /// </summary>
        [NonSerialized]
        public MapNodeMgr.ItemMapNode _Item;

        public Vector3 AttachPos => transform.position;


        // 节点事件
        [Header("节点事件")]
        // Tmp
        private MapChesspiece? _EventChess;
        public List<ItemEventTrigger> ListNodeEvents;

        /// <summary>
        /// Event keys behind the "进入" options last sent; an option index from OnNodeEventSelect is
        /// looked up here, and the list is cleared once one is used.
        /// </summary>
        private List<string> ListOptionEventKey;

        private Coroutine? _CoRevealNode;

        /// <summary>
        /// True from the moment AsyncRevealNode is called until CoRevealNode finishes; the
        /// AsyncProgress it returns polls this flag.
        /// </summary>
        private bool _RevealRunning;

        /// <summary>
        /// The virtual cursor treats only revealed nodes as active.
        /// </summary>
        bool IVirtualCursorInteraction.IsActive => Revealed;

        /// <summary>
        /// Returns false when a piece of a team other than tid stands here, or when a Battle, Boss
        /// or Force event is pending. With oppositeSafe, the opposite node's result is checked with
        /// oppositeSafe left false, so the check stops at one hop. That result only counts when
        /// nothing local fails: a node with no progress events still returns it at the early
        /// return.
        /// </summary>
        public bool IsNodeSafe(int tid=0, bool oppositeSafe=false)
        {
            bool result = true;
            if (oppositeSafe 
                && NodeOpposite != null)
            {
                result = NodeOpposite.IsNodeSafe(tid);
            }
            if (_Item != null
                && _Item.Progress.CurrentChesspieces.Count > 0)
            {
                foreach (string key in _Item.Progress.CurrentChesspieces)
                {
                    MapChesspiece chess = MapNodeMgr.ChesspieceByKey(key);
                    if (chess != null && chess.ChessTeam!=tid)
                    {
                        return false;
                    }
                }
            }

            // With no runtime record or no event table, only the occupant check and the opposite
            // node decide the result.
            var events = _Item?.Progress?.NodeEvents;
            if (events == null)
            {
                return result;
            }
            if(events.Dict.TryGetValue(EnumNodeEventType.Battle, out var _) 
                || events.Dict.TryGetValue(EnumNodeEventType.Boss, out var _)
                || events.Dict.TryGetValue(EnumNodeEventType.Force, out var _))
            {
                return false;
            }

            return result;
        }

        Vector3 IMapNodeEventHandler.EventPos => transform.position;


        /// <summary>
        /// Order of precedence: an assigned OverrideProfile, then the runtime record's profile,
        /// then the serialized _Profile.
        /// </summary>
        public MapNodeProfileItem Profile
        {
            get
            {
                if(OverrideProfile != null)
                {
                    return OverrideProfile.Item;
                }

                if (_Item != null)
                {
                    return _Item.NodeProfile;
                }

                return _Profile;
            }
        }


        public bool Visited
        {
            get => _Item != null && _Item.NodeVisited;
            // Reapplies the stored base state so the Visited flag shows at once, then refreshes
            // links, which UpdateState has also just done. Without _Item the value is dropped but
            // the refresh still runs.
            set
            {
                if(_Item != null)
                {
                    _Item.NodeVisited = value;
                }
                UpdateState(currentState);
                UpdateConnectedLink();

            }
        }

        public bool Revealed
        {
            // A node is visible only if its own flag and its block agree. For example,
            // _Item.NodeRevealed true in a block whose Revealed is false gives false, which
            // CoRevealNode relies on.
            get
            {
                bool blockReveal = NodeBlock == null || NodeBlock.Revealed;

                if (_Item != null)
                {
                    return _Item.NodeRevealed & blockReveal;
                }
                return !NodeHidden & blockReveal;
            }
            set
            {
                // Writes both stores so the fallback path in the getter stays consistent if _Item
                // is later removed.
                if(_Item != null)
                {
                    _Item.NodeRevealed = value;
                }
                NodeHidden = !value;
            }
        }


        public string EventListening
        {
            // Empty string means no event is awaiting a result; it is also returned when no
            // progress record exists.
            get
            {
                return _Item?.Progress == null ? "" : _Item.Progress.EventListening;
            }
            set
            {
                // Writes without a progress record are silently dropped, so a later
                // OnApplyEventResult will not match the key.
                if(_Item == null)
                {
                    return;
                }
                if (_Item.Progress == null)
                {
                    return;
                }
                _Item.Progress.EventListening = value;
            }
        }
        /// <summary>
        /// Locked when IsNodeSafe fails for the team or when any occupant belongs to another team.
        /// Expects _Item and its Progress to be present, since both are read directly here.
        /// </summary>
        public bool NodeLocked(int team)
        {
            bool notSafe = !IsNodeSafe(team);

            bool hasHostile = false;
            var chessList = _Item.Progress.CurrentChesspieces;
            if (chessList != null && chessList.Count > 0)
            {
                foreach (string key in chessList)
                {
                    MapChesspiece chess = MapNodeMgr.ChesspieceByKey(key);
                    if (chess != null 
                        && chess.ChessTeam != team)
                    {
                        hasHostile = true;
                        break;
                    }
                }
            }

            return notSafe || hasHostile;
        }


        public MapNodeBlock NodeBlock
        {
            // Prefers the block named by the runtime record, falling back to the serialized block
            // when the key does not resolve.
            get
            {
                if (_Item != null)
                {
                    var block = MapNodeMgr.BlockByKey(_Item.NodeBlock);
                    if (block != null)
                    {
                        return block;
                    }
                }
                return _NodeBlock;
            }
        }

        public MapNode NodeN
        {
            // With _Item set, the answer comes only from the stored key, with no fallback to
            // _NodeN even if the lookup returns null. NodeE, NodeS and NodeW follow the same rule.
            get
            {
                if(_Item != null)
                {
                    return MapNodeMgr.NodeByKey(_Item.NodeN);
                }
                return _NodeN;
            }
            // Updates the serialized field and, when present, the runtime key, storing null for a
            // null node so the two stay in step.
            set
            {
                _NodeN = value;
                if (_Item != null)
                {
                    if(value == null)
                    {
                        _Item.NodeN = null;
                    }
                    else
                    {
                        _Item.NodeN = value.NodeID;
                    }
                }
            }
        }
        public MapNode NodeE
        {
            get
            {
                if (_Item != null)
                {
                    return MapNodeMgr.NodeByKey(_Item.NodeE);
                }
                return _NodeE;
            }
            set
            {
                _NodeE = value;
                if (_Item != null)
                {
                    if (value == null)
                    {
                        _Item.NodeE = null;
                    }
                    else
                    {
                        _Item.NodeE = value.NodeID;
                    }
                }
            }
        }
        public MapNode NodeS
        {
            get
            {
                if (_Item != null)
                {
                    return MapNodeMgr.NodeByKey(_Item.NodeS);
                }
                return _NodeS;
            }
            set
            {
                _NodeS = value;
                if (_Item != null)
                {
                    if (value == null)
                    {
                        _Item.NodeS = null;
                    }
                    else
                    {
                        _Item.NodeS = value.NodeID;
                    }
                }
            }
        }
        public MapNode NodeW
        {
            get
            {
                if (_Item != null)
                {
                    return MapNodeMgr.NodeByKey(_Item.NodeW);
                }
                return _NodeW;
            }
            set
            {
                _NodeW = value;
                if (_Item != null)
                {
                    if (value == null)
                    {
                        _Item.NodeW = null;
                    }
                    else
                    {
                        _Item.NodeW = value.NodeID;
                    }
                }
            }
        }
        /// <summary>
        /// Unlike the four direction neighbours, falls back to the serialized _NodeOpposite when
        /// the stored key does not resolve.
        /// </summary>
        public MapNode NodeOpposite
        {
            get
            {
                if(_Item != null)
                {
                    var node = MapNodeMgr.NodeByKey(_Item.NodeOpposite);
                    if (node != null)
                    {
                        return node;
                    }
                }
                return _NodeOpposite;
            }
            set
            {
                _NodeOpposite = value;
                if (_Item != null)
                {
                    if (value == null)
                    {
                        _Item.NodeOpposite = null;
                    }
                    else
                    {
                        _Item.NodeOpposite = value.NodeID;
                    }
                }
            }
        }



        // Gets Key

        public string? KeyNodeN
        {
            get
            {
                if (_Item != null)
                {
                    return _Item.NodeN;
                }
                if (_NodeN != null)
                {
                    return _NodeN.NodeID;
                }
                return null;
            }
            // Stores the key in the runtime record and resolves the field through the manager, so
            // an unknown key leaves _NodeN as whatever NodeByKey returns for it.
            set
            {
                if(_Item != null)
                {
                    _Item.NodeN = value;
                }
                _NodeN = MapNodeMgr.NodeByKey(value);
            }
        }
        public string? KeyNodeE
        {
            get
            {
                if (_Item != null)
                {
                    return _Item.NodeE;
                }
                if (_NodeE != null)
                {
                    return _NodeE.NodeID;
                }
                return null;
            }
            set
            {
                if (_Item != null)
                {
                    _Item.NodeE = value;
                }
                _NodeE = MapNodeMgr.NodeByKey(value);
            }
        }
        public string? KeyNodeS
        {
            get
            {
                if (_Item != null)
                {
                    return _Item.NodeS;
                }
                if (_NodeS != null)
                {
                    return _NodeS.NodeID;
                }
                return null;
            }
            set
            {
                if (_Item != null)
                {
                    _Item.NodeS = value;
                }
                _NodeS = MapNodeMgr.NodeByKey(value);
            }
        }
        public string? KeyNodeW
        {
            get
            {
                if (_Item != null)
                {
                    return _Item.NodeW;
                }
                if (_NodeW != null)
                {
                    return _NodeW.NodeID;
                }
                return null;
            }
            set
            {
                if (_Item != null)
                {
                    _Item.NodeW = value;
                }
                _NodeW = MapNodeMgr.NodeByKey(value);
            }
        }
        public string? KeyNodeOpposite
        {
            get
            {
                if (_Item != null)
                {
                    return _Item.NodeOpposite;
                }
                if (_NodeOpposite != null)
                {
                    return _NodeOpposite.NodeID;
                }
                return null;
            }
            set
            {
                if (_Item != null)
                {
                    _Item.NodeOpposite = value;
                }
                _NodeOpposite = MapNodeMgr.NodeByKey(value);
            }
        }



        /// <summary>
        /// Registers this node with its block at start-up, using the NodeBlock property, so the
        /// runtime block key wins when _Item is already attached.
        /// </summary>
        void Awake()
        {
            if (EventMarker == null)
            {
                EventMarker = GetComponentInChildren<MapNodeEventMarker>();
            }
            var nodeBlock = NodeBlock;
            if (nodeBlock != null)
            {
                nodeBlock.AddNodeToBlock(this);
            }
        }

        /// <summary>
        /// The shared MapNodeMgr tracks only enabled nodes; OnDisable removes this one again.
        /// </summary>
        protected void OnEnable()
        {
            Share<MapNodeMgr>.shared.Register(this);
        }

        /// <summary>
        /// Shows the highest-priority pending event in the order Boss, Battle, Force, Optional; for
        /// example a node with both Battle and Optional events shows Battle. The marker is hidden
        /// when there is no event or the node is not revealed, and the opposite-block indicator
        /// gets a node only while this node is revealed.
        /// </summary>
        public void UpdateMarker()
        {
            if (EventMarker != null)
            {
                EnumNodeEventType type = EnumNodeEventType.None;
                if (_Item != null
                    && _Item.Progress != null
                    && _Item.Progress.NodeEvents != null)
                {
                    var nodeEvents = _Item.Progress.NodeEvents;
                    if (nodeEvents.Dict.ContainsKey(EnumNodeEventType.Boss))
                    {
                        type = EnumNodeEventType.Boss;
                    }
                    else if (nodeEvents.Dict.ContainsKey(EnumNodeEventType.Battle))
                    {
                        type = EnumNodeEventType.Battle;
                    }
                    else if (nodeEvents.Dict.ContainsKey(EnumNodeEventType.Force))
                    {
                        type = EnumNodeEventType.Force;
                    }
                    else if (nodeEvents.Dict.ContainsKey(EnumNodeEventType.Optional))
                    {
                        type = EnumNodeEventType.Optional;
                    }
                }

                EventMarker.UpdaeMarker(type, type == EnumNodeEventType.None || !Revealed);
            }

            if(BlockIndicator != null)
            {
                BlockIndicator.UpdateIndicator(Revealed ? NodeOpposite : null);
            }
            if(StateSwitch != null)
            {
                StateSwitch.SwitchVisible(Revealed);
            }

        }

        /// <summary>
        /// Only flags every link attached to this node for a line update, whereas
        /// UpdateConnectedLink calls UpdateState on each link directly.
        /// </summary>
        public void UpdateLink()
        {
            var links = MapNodeMgr.AllLinkByKey(NodeID);
            foreach (var link in links)
            {
                link._UpdateLine = true;
            }
        }

        /// <summary>
        /// currentState keeps the caller's state without Selected or Visited added, so later
        /// refreshes recompute these flags. Selected clears Highlighted, so a selected node never
        /// shows both.
        /// </summary>
        public void UpdateState(EnumNodeStatus state)
        {
            currentState = state;
            if (selected)
            {
                state |= EnumNodeStatus.Selected;
                state &= ~EnumNodeStatus.Highlighted;
            }
            if (Visited)
            {
                state |= EnumNodeStatus.Visited;
            }

            if(StateSwitch != null)
            {
                StateSwitch.SwitchState(state);
            }

            UpdateConnectedLink();
        }

        /// <summary>
        /// Guards against the manager returning no link array for this node's key.
        /// </summary>
        public void UpdateConnectedLink()
        {
            var links = MapNodeMgr.AllLinkByKey(NodeID);
            if (links == null)
            {
                return;
            }
            foreach (var link in links)
            {
                link.UpdateState();
            }
        }

        /// <summary>
        /// Resets the node to its base state with no extra flags; the sprite argument is not read.
        /// </summary>
        public void UpdateIcon(Sprite spr)
        {
            UpdateState(EnumNodeStatus.None);
        }

        protected void OnDisable()
        {
            Share<MapNodeMgr>.shared.UnRegister(this);
        }


        // Node Events ------------------------------------------
        public virtual bool OnEnterNode(MapChesspiece piece, bool teleport = false)
        {
            // Returns true on every path, including after an encounter or a teleport.
            Debug.Log("Chess" + piece.ChessID + "Has Entered Node " + NodeID);


            // Encounter
            if (_Item != null)
            {
                // Only a team 0 piece marks the node visited, which through the Visited setter
                // also refreshes state and links.
                if (piece.ChessTeam == 0)
                {
                    Visited = true;
                }
                // The piece is added before counting, so a piece entering a node that already
                // holds one gives a count of 2 and raises an encounter. No teleport, rearrangement
                // or event follows in that case.
                _Item.Progress.CurrentChesspieces.Add(piece.ChessID);
                if (_Item.Progress.CurrentChesspieces.Count > 1)
                {
                    
                    MapNodeChessEncounterInfo info = new MapNodeChessEncounterInfo();
                    info.EncounterNode = this;
                    info.EncounterChessList = new();
                    foreach (string id in _Item.Progress.CurrentChesspieces)
                    {
                        info.EncounterChessList.Add(MapNodeMgr.ChesspieceByKey(id));
                    }

                    Share<MessageCenter>.shared.SendMessage("WM.NODEMAP.CHESS.ENCOUNTER", info);

                    return true;
                }
            }

            // Node Teleport
            if (!teleport && TeleportToOppositeSide(piece))
            {
                return true;
            }

            // Chess Arrange
            AdjustChessPosition();
            // Pieces of teams other than 0 stop here and never trigger node events.
            if (piece.ChessTeam != 0)
            {
                return true;
            }

            // Node Event
            _EventChess = piece;
            var eventList = new List<string>();  // Independent
            var optionalList = new List<string>();

            // Required Event
            var events = _Item?.Progress?.NodeEvents;
            // A node without a runtime record or event table still rearranges pieces but has no
            // events to run.
            if (events == null)
            {
                return true;
            }
            if (events.Dict.TryGetValue(EnumNodeEventType.Boss, out var boss))
            {
                eventList.AddRange(boss.Events);
            }

            if (events.Dict.TryGetValue(EnumNodeEventType.Battle, out var battle))
            {
                eventList.AddRange(battle.Events);
            }
            if (events.Dict.TryGetValue(EnumNodeEventType.Force, out var forced))
            {
                eventList.AddRange(forced.Events);
            }

            // Optional Event
            if (events.Dict.TryGetValue(EnumNodeEventType.Optional, out var optinal))
            {
                optionalList.AddRange(optinal.Events);
            }

            // Trigger independend ----------------------------
            if (eventList.Count > 0)
            {
                string key = eventList[0];
                _EventChess.EventListening = key;
                OnStartEvent(key, _EventChess);
                _EventChess = null;
                return true;
            }

            // One "进入" option is sent per optional key, plus a trailing "忽略". With two keys the
            // options are 进入, 进入, 忽略, so index 2 selects nothing in OnNodeEventSelect.
            if (optionalList.Count > 0)
            {
                List<string> options = new();
                foreach (string key in optionalList)
                {
                    options.Add("进入");
                }
                this.ListOptionEventKey = optionalList;
                options.Add("忽略");
                Share<MessageCenter>.shared.SendMessage("WM.NODEMAP.SET.OPTIONS", options, this);
            }

            return true;
        }

        /// <summary>
        /// Places every occupant at its formation slot, offset from the node's position. It runs
        /// after both entry and exit, so the remaining pieces are respaced.
        /// </summary>
        public virtual void AdjustChessPosition()
        {
            if (_Item == null)
            {
                return;
            }
            List<string> chessList = _Item.Progress.CurrentChesspieces;
            if (chessList == null)
            {
                return;
            }
            if (chessList.Count == 0)
            {
                return;
            }

            // Do Members Step Diagonal
            List<MapChesspiece> allChess = new();
            foreach (string id in chessList)
            {
                allChess.Add(MapNodeMgr.ChesspieceByKey(id));
            }

            // The slot list is indexed by occupant order, so a piece keeps its slot only while no
            // piece before it in the list leaves.
            var formration = TroopFormation.CalculateTroopFormation(new Vector2(1.0f, 1.0f), allChess.Count);
            for (int i = 0; i < allChess.Count; i++)
            {
                MapChesspiece chess = allChess[i];
                Vector3 pos = formration[i];
                pos = pos.xz0();

                chess.transform.position = transform.position + pos;
            }
        }

        IEnumerator CoAdjustChessPosition()
        {
            yield break;
        }

        /// <summary>
        /// Removes the piece from the occupant list before respacing, so the departing piece takes
        /// no slot.
        /// </summary>
        public virtual bool OnExitNode(MapChesspiece piece)
        {
            Debug.Log("Chess" + piece.ChessID + "Has Exit Node " + NodeID);
            if(_Item != null)
            {
                _Item.Progress.CurrentChesspieces.Remove(piece.ChessID);
            }
            AdjustChessPosition();
            return true;
        }

        /// <summary>
        /// Returns false, with no effect, when the piece is null or there is no opposite node.
        /// Otherwise it hands the piece to WarpToNode and returns true.
        /// </summary>
        public bool TeleportToOppositeSide(MapChesspiece piece)
        {
            if (piece == null)
            {
                return false;
            }

            var tarNode = NodeOpposite;
            if (tarNode != null)
            {
                piece.WarpToNode(tarNode);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Any index outside the key list, including the trailing "忽略" entry, starts nothing but
        /// still clears _EventChess. The key list is cleared before the event starts, so a repeated
        /// selection does nothing.
        /// </summary>
        public virtual void OnNodeEventSelect(int val)
        {
            if ((ListOptionEventKey != null) && val < ListOptionEventKey.Count && val >= 0)
            {
                Debug.Log("Optional Event Triggered");
                string key = ListOptionEventKey[val];
                ListOptionEventKey = null;
                OnStartEvent(key, _EventChess);
            }
            _EventChess = null;
        }

        /// <summary>
        /// Records the key as awaiting a result and broadcasts it with the ID of _EventChess rather
        /// than lootReceiver. Callers must set _EventChess before calling and clear it afterwards,
        /// as both callers do.
        /// </summary>
        public virtual void OnStartEvent(string eventKey, MapChesspiece lootReceiver)
        {
            EventListening = eventKey;
            Share<MessageCenter>.shared.SendMessage("WM.NODEMAP.UPDATE.EVENT.KEY", eventKey, _EventChess.ChessID);
        }

        /// <summary>
        /// Accepts only the key currently being awaited; any other key is ignored. A result with
        /// complete false releases the node for the next event but leaves that event in place, so
        /// it can trigger again on a later entry.
        /// </summary>
        public virtual void OnApplyEventResult(string eventKey, bool complete)
        {
            if (string.IsNullOrEmpty(eventKey))
            {
                return;
            }
            if (eventKey != EventListening)
            {
                return;
            }
            EventListening = "";
            if (_Item != null & complete && _Item.Progress != null)
            {
                _Item.Progress.RemoveNodeEvent(eventKey);
            }

            UpdateMarker();
        }


        /// <summary>
        /// Clicks are ignored unless the campaign is idle; otherwise the selector decides whether
        /// the cursor moves.
        /// </summary>
        public bool OnClick()
        {
            if(MapNodeMgr.CurrentStatus != EnumCampaignStatus.Idle)
            {
                return false;
            }

            Debug.Log("Node <" + NodeID + "> is Clicked!");
            return MapNodeSelector.current.MoveCursorToNode(this, true);
        }

        public void SetBtnBack(bool visible)
        {
        }

        /// <summary>
        /// The flag is raised before StartCoroutine because the coroutine runs at once up to its
        /// first yield. On an already revealed node it clears the flag during this call, and
        /// raising the flag afterwards would leave the progress stuck at 0.
        /// </summary>
        public AsyncProgress AsyncRevealNode()
        {
            _RevealRunning = true;
           _CoRevealNode = StartCoroutine(CoRevealNode());
            return new AsyncProgress(
                () =>
                {
                    // Progress is all-or-nothing: 0 while the reveal coroutine runs, 1 once
                    // CoRevealNode clears _RevealRunning at its end.
                    return _RevealRunning ? 0 : 1;
                },
                () =>
                {
                    return !_RevealRunning;
                }
                );
        }

        /// <summary>
        /// Returns at once when already revealed, after marking the reveal as no longer running so
        /// the progress reports done.
        /// </summary>
        public IEnumerator CoRevealNode()
        {
            if (Revealed)
            {
                _RevealRunning = false;
                yield break;
            }
            // Assigning true does not guarantee the getter reports true: inside an unrevealed
            // block it stays false, and the link reveal and marker update are skipped.
            Revealed = true;

            if (Revealed)
            {
                // Reveal all node link
                MapNodeLink[] links = MapNodeMgr.AllLinkByKey(NodeID);
                List<AsyncProgress> progresses = new();
                foreach (MapNodeLink link in links)
                {
                    // Only links whose own Revealed is true start their reveal animation from this
                    // node's side.
                    if (link.Revealed)
                    {
                        progresses.Add(link.AsyncRevealLink(NodeID));
                    }
                }

                // Polls once per frame until every link reveal is done; null progresses are
                // dropped as well, so they cannot stall the loop.
                while (progresses.Count > 0)
                {
                    progresses.RemoveAll(i => i == null || i.IsDone);

                    yield return null;
                }
                UpdateMarker();
            }

            _CoRevealNode = null;
            _RevealRunning = false;
        }  

        /// <summary>
        /// Uses only the serialized fields, so the gizmos show the Inspector wiring rather than the
        /// runtime keys: blue for the four directions, yellow for the opposite node. The sphere
        /// marks the far end of each line.
        /// </summary>
        private void OnDrawGizmos()
        {
            Gizmos.color = Color.blue;
            Vector3 pos = transform.position;
            if (_NodeN != null)
            {
                var line = ShiftLine(pos, _NodeN.transform.position, 0.05f);
                Gizmos.DrawLine(line.Item1,line.Item2);
                Gizmos.DrawSphere(line.Item2, 0.03f);
            }
            if (_NodeE != null)
            {
                var line = ShiftLine(pos, _NodeE.transform.position, 0.05f);
                Gizmos.DrawLine(line.Item1, line.Item2);
                Gizmos.DrawSphere(line.Item2, 0.03f);
            }
            if (_NodeS != null)
            {
                var line = ShiftLine(pos, _NodeS.transform.position, 0.05f);
                Gizmos.DrawLine(line.Item1, line.Item2);
                Gizmos.DrawSphere(line.Item2, 0.03f);
            }
            if (_NodeW != null)
            {
                var line = ShiftLine(pos, _NodeW.transform.position, 0.05f);
                Gizmos.DrawLine(line.Item1, line.Item2);
                Gizmos.DrawSphere(line.Item2, 0.03f);
            }

            Gizmos.color = Color.yellow;
            if (_NodeOpposite != null)
            {
                var line = ShiftLine(pos, _NodeOpposite.transform.position, 0.05f);
                Gizmos.DrawLine(line.Item1, line.Item2);
                Gizmos.DrawSphere(line.Item2, 0.03f);
            }
        }

        /// <summary>
        /// Shifts both ends along the normalized (d.y, -d.x, d.z), so the two directions of a link
        /// are drawn apart. For s=(0,0,0) and e=(1,0,0), hat is (0,-1,0) and the line moves to
        /// y=-0.05; the reverse line gets hat (0,1,0) and moves to y=+0.05.
        /// </summary>
        private (Vector3,Vector3) ShiftLine(Vector3 s, Vector3 e, float offset)
        {
            Vector3 d = e - s;
            Vector3 hat = new Vector3(d.y, -d.x, d.z).normalized;

            s += hat * offset;
            e += hat * offset;

            return (s,e);
        }
    }

}
