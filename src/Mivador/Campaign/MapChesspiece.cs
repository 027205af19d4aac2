/*
 * Implements a map chess piece whose saved state (node, AP, units, heroes, equipment, listened
 * event) lives in the attached _Item record when there is one, and otherwise in its own serialized
 * fields. The properties route every read and write to the right place. On the first Update after
 * being enabled, the piece registers with MapNodeMgr, takes its starting heroes, enters its node
 * and syncs the AP indicator. MoveToNode runs CoModeToNode, which walks the nodes and ends in
 * OnEndMove; OnEndMove records the last movement, spends AP, enters the final node and broadcasts
 * a selector update. Battle and event results may knock the piece back or destroy it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Campaign
{
    public class MapChesspiece : MonoBehaviour
    {
        /// <summary>
        /// When set, Update skips registration. OnDisable only unregisters and leaves the node when
        /// this flag is set.
        /// </summary>
        [HideInInspector]
        public bool Registered = false;
        public string ChessID;
        [SerializeField]
        public MapNode _CurrentNode;
        public MapChessProfile OverrideProfile;
        [SerializeField]
        public MapChessProfileItem _Profile;
        /// <summary>
        /// Precedence is OverrideProfile's item first, then the profile on _Item, then the
        /// serialized _Profile.
        /// </summary>
        public MapChessProfileItem Profile
        {
            get
            {
                if(OverrideProfile != null)
                {
                    return OverrideProfile.Item;
                }
                else if(_Item != null)
                {
                    return _Item.ChessProfile;
                }
                else
                {
                    return _Profile;
                }
            }
        }
        [SerializeField]
        public int _ChessUnits;
        /// <summary>
        /// Each entry is turned into hero save data and passed to AddHero once, at registration.
        /// </summary>
        public List<MapNodeLootItem.LootHeroItem> ListInitHeroes;
        public float MaxSpeed;
        public float Acc;
        public int ChessTeam;
        [HideInInspector]
        public bool IsCommandFinished = true;

        float timeToMaxSpeed { get { return MaxSpeed / Acc; } }
        /// <summary>
        /// Holds the coroutine started by MoveToNode. OnEndMove and the early exits of CoModeToNode
        /// reset it to null, so IsMoving tracks it.
        /// </summary>
        Coroutine CoMoving;
        public bool IsMoving { get { return CoMoving != null; } }
        public MapChessAPIndicator APIndicator;

        /// <summary>
        /// With _Item attached, the node is looked up each time from the stored id. The setter
        /// writes the id back, using an empty string for null.
        /// </summary>
        public MapNode CurrentNode
        {
            get
            {
                if(_Item != null)
                {
                    return MapNodeMgr.NodeByKey(_Item.CurrentNodeID);
                }
                else
                {
                    return _CurrentNode;
                }
            }
            set
            {
                _CurrentNode = value;
                if(_Item != null)
                {
                    if(value != null)
                    {
                        _Item.CurrentNodeID = value.NodeID;
                    }
                    else
                    {
                        _Item.CurrentNodeID = "";
                    }
                }
            }
        }
        /// <summary>
        /// Returns null when there is neither an _Item nor a node. The setter resolves the id
        /// through MapNodeMgr so that _CurrentNode follows it.
        /// </summary>
        public string CurrentNodeID
        {
            get
            {
                if(_Item != null)
                {
                    return _Item.CurrentNodeID;
                }
                else if(_CurrentNode != null)
                {
                    return _CurrentNode.NodeID;
                }
                else 
                {
                    return null;
                }
            }
            set
            {
                if(_Item != null)
                {
                    _Item.CurrentNodeID = value;
                }
                _CurrentNode = MapNodeMgr.NodeByKey(value);
            }
        }
        /// <summary>
        /// Without _Item, reads give an empty string and writes are dropped.
        /// </summary>
        public string EventListening
        {
            get
            {
                if(_Item != null)
                {
                    return _Item.EventListening;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                if(_Item != null)
                {
                    _Item.EventListening = value;
                }
            }
        }
        public GameObject Spr;
        bool _Selected = false;
        /// <summary>
        /// Clearing the selection puts Spr back at its rest position, undoing the bobbing that
        /// Update applies while the piece is selected.
        /// </summary>
        public bool Selected
        {
            get
            {
                return _Selected;
            }

            set
            {
                _Selected = value;
                if(!value && Spr != null)
                {
                    Spr.transform.localPosition = Vector3.zero;
                }
            }
        }
        [SerializeField]
        int _MaxAP;
        /// <summary>
        /// The setter writes both stores, so the local value still holds if _Item is detached
        /// later.
        /// </summary>
        public int MaxAP
        {
            get
            {
                if(_Item != null)
                {
                    return _Item.MaxAP;
                }
                else
                {
                    return _MaxAP;
                }
            }
            set
            {
                if (_Item != null)
                {
                    _Item.MaxAP = value;
                }
                _MaxAP = value;
            }
        }
        public int ChessUnits
        {
            get
            {
                if (_Item != null)
                {
                    return _Item.ChessUnits;
                }
                else
                {
                    return _ChessUnits;
                }
            }
            set
            {
                if (_Item != null)
                {
                    _Item.ChessUnits = value;
                }
                _ChessUnits = value;
            }
        }
        /// <summary>
        /// With _Item, a missing list is created on demand so callers can add to it. Without _Item,
        /// each call returns a fresh list, so anything added to it is not kept.
        /// </summary>
        public List<string> HeroList
        {
            get
            {
                if(_Item != null)
                {
                    if(_Item.ListHeroID == null)
                    {
                        _Item.ListHeroID = new List<string>();
                    }
                    return _Item.ListHeroID;
                }
                else
                {
                    return new List<string>();
                }
            }
        }
        /// <summary>
        /// Follows the same pattern as HeroList. Without _Item, the dictionary is new on every
        /// call, so AddInventory's changes are not kept.
        /// </summary>
        public Dictionary<string, LORVIRA.Equipment.EquipmentInventorySaveData>  EquipmentDict
        {
            get
            {
                if(_Item != null)
                {
                    if(_Item.DictEquipments == null)
                    {
                        _Item.DictEquipments = new SerializationDictionary<string, LORVIRA.Equipment.EquipmentInventorySaveData>();
                    }
                    return _Item.DictEquipments.Dict;
                }
                else
                {
                    return new Dictionary<string, LORVIRA.Equipment.EquipmentInventorySaveData>();
                }
            }
        }
        [SerializeField]
        public int _RemainingAP;
        public int RemainingAP
        {
            get
            {
                if(_Item != null)
                {
                    return _Item.RemainAP;
                }
                else
                {
                    return _RemainingAP;
                }
            }
            set
            { 
                _RemainingAP = value;
                if(_Item != null)
                {
                    _Item.RemainAP = value;
                }
            }
        }
        /// <summary>
        /// For example, RemainingAP 3 and SpendAP(2) leave 1. Nothing clamps the result at zero.
        /// The indicator is redrawn with no preview highlight.
        /// </summary>
        public void SpendAP(int val)
        {
            RemainingAP = RemainingAP - val;
            if (APIndicator != null)
            {
                APIndicator.UpdateAP(RemainingAP);
            }
        }
        public void ResetAP()
        {
            RemainingAP = MaxAP;
            if (APIndicator != null)
            {
                APIndicator.UpdateAP(RemainingAP);
            }
        }
        /// <summary>
        /// Without _Item, this reports the current node as the target and ignores writes.
        /// </summary>
        public string CurrentTargetNode
        {
            get
            {
                if(_Item != null)
                {
                    return _Item.CurrentTargetNode;
                }
                else
                {
                    return CurrentNodeID;
                }
            }
            set
            {
                if(_Item != null)
                {
                    _Item.CurrentTargetNode = value;
                }
            }
        }
        /// <summary>
        /// Highlights val pips as the cost of a pending action. With RemainingAP 4 and val 1, the
        /// indicator shows three filled pips and one highlighted pip.
        /// </summary>
        public void UpdateAPPreview(int val, bool valid)
        {
            if (APIndicator != null)
            {
                APIndicator.UpdateAP(RemainingAP, valid, val);
            }
        }
        private void Awake()
        {
            IsCommandFinished = true;
        }
        /// <summary>
        /// Raised by OnEnable so that registration happens in the next Update instead of during
        /// enabling.
        /// </summary>
        bool reg;
        protected void OnEnable()
        {
            reg = true;
        }
        protected void OnDisable()
        {
            // Only a registered piece unregisters and leaves its node, so disabling a piece before
            // its first Update does nothing here.
            if(!Registered) { return; }
            Share<MapNodeMgr>.shared.UnRegister(this);
            MapNode node = CurrentNode;
            if(node != null)
            {
                node.OnExitNode(this);
            }
            reg = false;
        }
        // Update is called once per frame
        void Update()
        {
            if(reg)
            {
                // The flag is cleared before Register is tried, so a refused registration is not
                // retried until the piece is disabled and enabled again.
                reg = false;
                if(Registered) { return; }
                if(!Share<MapNodeMgr>.shared.Register(this)) { return; }
                foreach(MapNodeLootItem.LootHeroItem lootHero in ListInitHeroes)
                {
                    AddHero(lootHero.GetHeroSaveData());
                }
                // Needs CurrentNode to resolve to a node at registration time.
                CurrentNode.OnEnterNode(this, false);
                if(APIndicator != null)
                {
                    // UpdateMaxVal must come first because UpdateAP reads pips up to the maximum
                    // that it sets.
                    APIndicator.UpdateMaxVal(MaxAP);
                    APIndicator.UpdateAP(RemainingAP);
                }
            }
            if (Selected && Spr != null)
            {
                // Bobs between 0 and 0.06 above the rest position, with a period of about 5.2
                // seconds (2π / 1.2).
                Spr.transform.localPosition = Vector3.up * (0.03f + Mathf.Sin(Time.time * 1.2f) * 0.03f);
            }
        }
        /// <summary>
        /// A null sprite is ignored, and any exception while swapping the sprite is swallowed.
        /// </summary>
        public void UpdateIcon(Sprite spr)
        {
            if(spr == null)
            {
                return;
            }
            try
            {
                if(Spr != null)
                {
                    SpriteRenderer sr = Spr.GetComponentInChildren<SpriteRenderer>();
                    if(sr != null)
                    {
                        sr.sprite = spr;
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Moves the piece to a single node, easing in and out. OnEndMove then charges 1 AP and
        /// clears CoMoving, although this coroutine never sets CoMoving.
        /// </summary>
        public IEnumerator CoMoveToNode(MapNode target)
        {
            if (target == null) { yield break; }
            IsCommandFinished = false;
            if (CurrentNode != null && CurrentNode.NodeBlock != null)
            {
                NodeMapCameraController.SetFocus(CurrentNode.NodeBlock.GOCameraFocus);
            }
            if (CurrentNode != null)
            {
                CurrentNode.OnExitNode(this);
            }
			Vector3 targetPos = target.transform.position;
			Vector3 startPos = transform.position;
			Vector3 dir = (targetPos - startPos).normalized;
			while (Vector3.Distance(targetPos, transform.position) > MapNodeMgr._Tolerance)
			{
				float startDist = Vector3.Distance(startPos, transform.position);
				float endDist = Vector3.Distance(targetPos, transform.position);

				// Speed grows with distance from the start and shrinks with distance to the
				// target. With Acc 2 and MaxSpeed 4, 1 unit from the start gives 1. The 0.5 floor
				// lets the piece leave the start, where the distance is 0.
				float accSpeed = 2 * Acc * startDist / MaxSpeed;
				float decelSpeed = 2 * Acc * endDist / MaxSpeed;
				float updateSpeed = Mathf.Max(0.5f, Mathf.Min(accSpeed, decelSpeed, MaxSpeed));
				transform.position = transform.position + dir * updateSpeed * Time.deltaTime;
				yield return null;
			}
			OnEndMove(target, false);
            IsCommandFinished = true;
        }
		/// <summary>
		/// Jumps the piece to the node at once. Passing the warp flag to OnEndMove means no AP is
		/// spent and the last movement is not overwritten.
		/// </summary>
		public void WarpToNode(MapNode target)
		{
			if (target == null) { return; }
			if (CurrentNode != null)
			{
				CurrentNode.OnExitNode(this);
			}
			Vector3 targetPos = target.transform.position;
			transform.position = targetPos;
			OnEndMove(target, true);
		}
		/// <summary>
		/// Resolves each id through MapNodeMgr and starts the walk, storing the coroutine in
		/// CoMoving.
		/// </summary>
		public void MoveToNode(List<string> route, bool setVisit = false, bool spendAP = true, bool moveToOpposite = true)
        {
            if(route == null) { return; }
            if(route.Count == 0) { return; }
            List<MapNode> lstNodes = new List<MapNode>();
            foreach (string id in route)
            {
                lstNodes.Add(MapNodeMgr.NodeByKey(id));
            }
            CoMoving = StartCoroutine(CoModeToNode(lstNodes, setVisit, spendAP, moveToOpposite));
        }
        public void MoveToNode(List<MapNode> route, bool setVisit = false, bool spendAP = true, bool moveToOpposite = true)
        {
            if (route == null) { return; }
            if (route.Count == 0) { return; }
            CoMoving = StartCoroutine(CoModeToNode(route, setVisit, spendAP, moveToOpposite));
        }
        public void MoveToNodeAcrossBlock(List<string> route, bool setVisit = false, bool spendAP = true, bool moveToOpposite = true)
        {
            if (route == null) { return; }
            if (route.Count == 0) { return; }
            List<MapNode> lstNodes = new List<MapNode>();
            foreach (string id in route)
            {
                lstNodes.Add(MapNodeMgr.NodeByKey(id));
            }
            MoveToNodeAcrossBlock(lstNodes, setVisit, spendAP, moveToOpposite);
        }
        /// <summary>
        /// Splits the route into one segment per block and walks them in order. The outer coroutine
        /// is not stored in CoMoving, but each segment's MoveToNode is.
        /// </summary>
        public void MoveToNodeAcrossBlock(List<MapNode> route, bool setVisit = false, bool spendAP = true, bool moveToOpposite = true)
        {
            List<List<MapNode>> segments = MapNodeMgr.DividePathByBlock(route);
            StartCoroutine(CoMoveToNodeAcrossBlock(segments, setVisit, spendAP, moveToOpposite));
        }
        public IEnumerator CoMoveToNodeAcrossBlock(List<List<MapNode>> route, bool setVisit, bool spendAP, bool moveToOpposite)
        {
            if (route == null) { yield break; }
            foreach (List<MapNode> segment in route)
            {
                // Stops when AP runs out, and crosses into a new block through
                // TeleportToOppositeSide before walking a segment that starts there.
                if (spendAP && RemainingAP <= 0) { break; }
                if (segment.Count > 0 && segment[0].NodeBlock != CurrentNode.NodeBlock)
                {
                    CurrentNode.TeleportToOppositeSide(this);
                }
                MoveToNode(segment, setVisit, spendAP, moveToOpposite);
                // Waits at least one frame, then until the segment's coroutine sets
                // IsCommandFinished again. If the segment is trimmed to nothing, the flag stays as
                // it was and the loop goes on.
                yield return null;
                while (!IsCommandFinished)
                {
                    yield return null;
                }
            }
        }
        public IEnumerator CoModeToNode(List<MapNode> route, bool setVisit, bool spendAP, bool moveToOpposite)
        {
            if (route == null) { CoMoving = null; yield break; }
            // Removes the starting node from the caller's list, so [A,B,C] walked from A becomes
            // [B,C] and A is not charged.
            route.Remove(CurrentNode);
            if (spendAP)
            {
                // Keeps only the nodes the remaining AP can pay for. With RemainingAP 1, [B,C]
                // becomes [B].
                route = route.GetRange(0, Mathf.Min(RemainingAP, route.Count));
            }
            if (route.Count == 0) { CoMoving = null; yield break; }
            IsCommandFinished = false;
            if(CurrentNode != null && CurrentNode.NodeBlock != null)
            {
                NodeMapCameraController.SetFocus(CurrentNode.NodeBlock.GOCameraFocus);
            }
            // OnEndMove puts the status back to Idle when the walk ends.
            MapNodeMgr.CurrentStatus = EnumCampaignStatus.Moving;
            if (CurrentNode != null)
            {
                CurrentNode.OnExitNode(this);
            }
            MapNode target = route[route.Count - 1];
            for(int i = 0; i < route.Count; ++i)
            {
                Vector3 targetPos = route[i].transform.position;
                Vector3 startPos = transform.position;
                Vector3 dir = (targetPos - startPos).normalized;
                // Each leg ends once the piece has passed the node along its travel direction. A
                // frame's overshoot then ends the leg instead of swinging back, and the next leg
                // starts from the actual position.
                while (Vector3.Dot(targetPos - transform.position, dir) > 0)
                {
                    float startDist = Vector3.Distance(startPos, transform.position);
                    float endDist = Vector3.Distance(targetPos, transform.position);

                    // Acceleration applies only on the first leg and deceleration only on the
                    // last, so the middle legs run at MaxSpeed. With Acc 2 and MaxSpeed 4, 0.5
                    // units before the last node gives a speed of 0.5.
                    float accSpeed = MaxSpeed;
					if (i == 0)
					{
						accSpeed = 2 * Acc * startDist / MaxSpeed;
					}
					float decelSpeed = MaxSpeed;
					if (i == route.Count - 1)
					{
						decelSpeed = 2 * Acc * endDist / MaxSpeed;
					}
					float updateSpeed = Mathf.Max(0.5f, Mathf.Min(accSpeed, decelSpeed, MaxSpeed));

                    transform.position = transform.position + dir * updateSpeed * Time.deltaTime;
                    yield return null;
                }
                if (setVisit)
                {
                    route[i].Visited = true;
                }
            }
            // If the final node links to an opposite node in a block not yet revealed, the move
            // waits for the block to finish revealing before it ends.
            if(target.NodeOpposite != null)
            {
                MapNodeBlock block = target.NodeOpposite.NodeBlock;
                if (block != null)
                {
                    if (!block.Revealed)
                    {
                        AsyncProgress op = block.AsyncRevealBlock();
                        while (!op.IsDone)
                        {
                            yield return null;
                        }
                    }
                }
            }
            OnEndMove(route, spendAP, moveToOpposite);
            // OnEndMove sets Idle itself, but this still waits for Idle. A status set while
            // entering the node therefore holds back any chained segment.
            while (MapNodeMgr.CurrentStatus != EnumCampaignStatus.Idle)
            {
                yield return null;
            }
            IsCommandFinished = true;
        }
		/// <summary>
		/// Unless warping, records the move as [from, to] and charges 1 AP. It then enters the
		/// node, clears CoMoving and broadcasts the selector update.
		/// </summary>
		public void OnEndMove(MapNode target, bool warp)
		{
			if (target == null) { return; }
			if (!warp)
			{
				List<string> lstMove = new List<string>();
				// CurrentNodeID is read before CurrentNode changes, so the entry is the node the
				// piece departed from.
				lstMove.Add(CurrentNodeID);
				lstMove.Add(target.NodeID);
				Share<MapNodeMgr>.shared._LastMovement = (lstMove);
				Share<MapNodeMgr>.shared._LastMoveChess = (ChessID);
			}

			CurrentNode = target;
			if (!warp)
			{
				SpendAP(1);
			}
			CurrentNode.OnEnterNode(this, warp);
			CoMoving = null;
			Share<MessageCenter>.shared.SendMessage("WM.NODEMAP.UPDATE.SELECTOR", true);
		}
        /// <summary>
        /// Sets the campaign status back to Idle even when route is null. The recorded movement is
        /// the start id followed by every route id, so start A with route [B,C] records [A,B,C] and
        /// spends 2 AP.
        /// </summary>
        public void OnEndMove(List<MapNode> route, bool spendAP, bool moveToOpposite)
        {
            MapNodeMgr.CurrentStatus = EnumCampaignStatus.Idle;
            if (route == null) { return; }
            List<string> lstMove = new List<string>();
            lstMove.Add(CurrentNodeID);
            foreach (MapNode node in route)
            {
                lstMove.Add(node.NodeID);
            }

            Share<MapNodeMgr>.shared._LastMovement = (lstMove);
            Share<MapNodeMgr>.shared._LastMoveChess = (ChessID);
            MapNode target = route[route.Count - 1];
            // Runs before CurrentNode changes, so a start node still in the route is not charged.
            route.Remove(CurrentNode);
            CurrentNode = target;
            if (spendAP)
            {
                SpendAP(route.Count);
            }
            // moveToOpposite false makes entering count as a warp, which is how KnockBack's moves
            // enter their node.
            CurrentNode.OnEnterNode(this, !moveToOpposite);
            CoMoving = null;
            Share<MessageCenter>.shared.SendMessage("WM.NODEMAP.UPDATE.SELECTOR", true, true);
        }
        /// <summary>
        /// If this piece made the last recorded move, it retraces that move backwards to the first
        /// safe node. Otherwise it paths to the nearest safe node. Neither path spends AP.
        /// </summary>
        void KnockBack()
        {
            if(_Item == null)
            {
                return;
            }
            if(Share<MapNodeMgr>.shared._LastMoveChess == ChessID)
            {
                List<string> lastNodes = Share<MapNodeMgr>.shared._LastMovement;
                // Reverses the shared list in place. For last movement [A,B,C] with B the first
                // safe node, i stops at 1 and becomes 2, giving [C,B], so the piece steps back to
                // B. If no node is safe, the whole reversed list is used, back to A.
                lastNodes.Reverse();
                int i = 0;
                for (; i < lastNodes.Count; ++i)
                {
                    MapNode node = MapNodeMgr.NodeByKey(lastNodes[i]);
                    if (node != null && node.IsNodeSafe(ChessTeam, true))
                    {
                        break;
                    }
                }
                i += 1;
                lastNodes = lastNodes.GetRange(0, Mathf.Min(i, lastNodes.Count));
                MoveToNodeAcrossBlock(lastNodes, false, false, false);
            }
            else
            {
                MapNode prevNode = CurrentNode;
                // Uses the second-to-last node of the last movement, and falls back to the current
                // node when fewer than two nodes were recorded.
                if (Share<MapNodeMgr>.shared._LastMovement.Count > 1)
                {
                    prevNode = MapNodeMgr.NodeByKey(Share<MapNodeMgr>.shared._LastMovement[Share<MapNodeMgr>.shared._LastMovement.Count - 2]);
                }
                MapNode safeNode = MapNodeMgr.GetNearestSafeNode(ChessTeam, CurrentNode, new MapNode[] { prevNode });
                MoveToNodeAcrossBlock(MapNodeMgr.FindPathAcrossBlock(ChessTeam, CurrentNode, safeNode, true), false, false, false);
            }
        }
        /// <summary>
        /// For team 0, units are capped by the save slot's pool and then taken from it. With
        /// ChessUnits 10 and UnitCount 6, this leaves 6 and 0. A loss knocks a team 0 piece back
        /// and destroys any other piece.
        /// </summary>
        public void ApplyPreviousBattleResult(bool result)
        {
            if(ChessTeam == 0)
            {
                ChessUnits = Mathf.Min(ChessUnits, Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.UnitCount);
                Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.UnitCount -= ChessUnits;
            }
            if(result == false)
            {
                if (ChessTeam == 0)
                {
                    OnKnockBack();
                }
                else
                {
                    DestroyChess();
                }
            }
        }
        public virtual void OnApplyEventResult(string eventKey, bool complete)
        {
            if (string.IsNullOrEmpty(eventKey)) { return; }
            // Acts only on the event this piece listens for, and stops listening to it. A team 0
            // piece is knocked back when the event fails. Any other team's piece is destroyed when
            // the event completes.
            if (eventKey != EventListening) { return; }
            EventListening = "";
            if (complete != (ChessTeam == 0))
            {
                if(ChessTeam == 0)
                {
                    OnKnockBack();
                }
                else
                {
                    DestroyChess();
                }
            }
        }
        public void OnKnockBack()
        {
            StartCoroutine(CoKnockBack());
        }
        /// <summary>
        /// Waits two frames, then until the campaign is Idle, so the knockback starts only after
        /// the current move has ended.
        /// </summary>
        IEnumerator CoKnockBack()
        {
            yield return null;
            yield return null;
            while(MapNodeMgr.CurrentStatus != EnumCampaignStatus.Idle)
            {
                yield return null;
            }
            KnockBack();
        }
        /// <summary>
        /// Leaves the node and unregisters before the GameObject is destroyed.
        /// </summary>
        public void DestroyChess()
        {
            IsCommandFinished = true;
            if (CurrentNode != null)
            {
                CurrentNode.OnExitNode(this);
            }
            Share<MapNodeMgr>.shared.UnRegister(this);
            Destroy(gameObject);
            Debug.Log("Chess " + ChessID + " has been destroyed");
        }
        /// <summary>
        /// The constructor takes total before useable, the reverse of this method's parameter
        /// order.
        /// </summary>
        public void AddInventory(string eid, int useable, int total)
        {
            Dictionary<string, LORVIRA.Equipment.EquipmentInventorySaveData> dict = EquipmentDict;
            if (dict.ContainsKey(eid))
            {
                dict[eid].Total += total;
                dict[eid].Useable += useable;
            }
            else
            {
                dict.Add(eid, new LORVIRA.Equipment.EquipmentInventorySaveData(eid, total, useable));
            }
        }
        /// <summary>
        /// Adds the hero to the save slot's hero list and its id to this piece. Each equipped item
        /// is counted in the inventory with zero useable.
        /// </summary>
        public void AddHero(HeroSaveData heroData)
        {
            if (heroData == null)
            {
                return;
            }

            Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListHeroes.Add(heroData);
            HeroList.Add(heroData.HeroID);
            foreach (LORVIRA.Equipment.EquipmentHeroSlotSaveData saveData in heroData.EquipmentSlotSaveDatas)
            {
                AddInventory(saveData.EquipmentID, 0, saveData.EquipmentCount);
            }
        }
        public void AddCoin(int value)
        {
            Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.Coins += value;
        }
        public void AddFood(int value)
        {
            Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.Supply += value;
        }
        public void AddUnit(int value)
        {
            // Goes through the property so that _Item stays in sync.
            ChessUnits = ChessUnits + value;
        }
        /// <summary>
        /// The leader is the first hero id on the piece, looked up in the save slot. The result is
        /// null when the piece has no heroes or the id is not found.
        /// </summary>
        public HeroSaveData ChessLeader()
        {
            List<string> hl = HeroList;
            if (hl.Count > 0)
            {
                return Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListHeroes.Find(i => i.HeroID == hl[0]);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// When set, this record owns the piece's saved state and the local fields are fallbacks.
        /// </summary>
        [System.NonSerialized]
        public MapNodeMgr.ItemMapChesspiece _Item;
    }
    [CreateAssetMenu(menuName = "Node Map/Chess Profile")]
    public class MapChessProfile : ScriptableObject
    {
        [SerializeField]
        MapChessProfileItem _Item;
        [System.NonSerialized]
        MapChessProfileItem _ItemCache;
        /// <summary>
        /// Makes a copy of the serialized item the first time it is read and keeps it for the rest
        /// of the run. The cache is not serialized, so each load makes a new copy.
        /// </summary>
        public MapChessProfileItem Item
        {
            get
            {
                if (_ItemCache == null)
                {
                    MapChessProfileItem item = _Item.Duplicate();
                    _ItemCache = item;
                }
                return _ItemCache;
            }
        }
    }
    [System.Serializable]
    public class MapChessProfileItem
    {
        [SerializeField]
        public SerializableTexture _ChessIcon;
        [HideInInspector]
        public string KeyChessIcon;

        public SerializableTexture ChessIcon
        {
            get
            {
                if(_ChessIcon == null)
                {
                    _ChessIcon = MapNodeMgr.TextureByKey(KeyChessIcon);
                }
                return _ChessIcon;
            }
            // The setter reads value.TexKey, so value must not be null.
            set
            {
                _ChessIcon = value;
                KeyChessIcon = value.TexKey;
            }
        }

        /// <summary>
        /// Only the icon is copied, and its key comes along through the setter.
        /// </summary>
        public MapChessProfileItem Duplicate()
        {
            MapChessProfileItem item = new MapChessProfileItem();
            item.ChessIcon = ChessIcon;
            item.ChessIcon.Tex = ChessIcon.Tex;
            return item;
        }
        /// <summary>
        /// Drops the icon reference so the next read loads it again by KeyChessIcon.
        /// </summary>
        public void Init()
        {
            _ChessIcon = null;
        }
        public void SerializeInit()
        {
            // Assigning the icon to itself refreshes KeyChessIcon and registers the texture with
            // MapNodeMgr. Clearing the reference afterwards leaves only the key to be serialized.
            ChessIcon = ChessIcon;
            MapNodeMgr.TryAddTexture(ChessIcon);
            _ChessIcon = null;
        }
    }
}
