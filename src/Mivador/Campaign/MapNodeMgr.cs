/*
 * Keeps one shared registry of a campaign node map: nodes, chess pieces, node links, node blocks,
 * events, team info and win or loss conditions. Scene components call the Register overloads, and
 * each one gets a serializable item that mirrors its state and can rebuild it from a prefab. The
 * ActionQueue runs turns: the team at the front acts, and a TeamID -1 entry marks where one round
 * ends and the next begins. ExportSaveData and ImportSaveData move the map to and from JSON, and
 * ImportSaveData applies the layout before ImportProgressData applies the play state. The
 * breadth-first searches share static buffers and per-node scratch fields, so only one search can
 * run at a time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Mivador.UI;
using LORVIRA.Equipment;
using System.Linq;

namespace Mivador.Campaign
{
    /// <summary>
    /// Manager reached through the static shared instance. Most static helpers return null, false
    /// or an empty result when shared is null, so they can be called safely before a map exists.
    /// </summary>
    public class MapNodeMgr: Share<MapNodeMgr>
    {
        /// <summary>
        /// Serializable mirror of one MapNode. It keeps the ID, position, direction keys and
        /// profile so the node can be written to JSON and later rebuilt by InstantiateNode.
        /// </summary>
        [System.Serializable]
        public class ItemMapNode
        {
            /// <summary>
            /// Not serialized, so every item that comes out of JSON has a null Instance until
            /// InstantiateNode or UpdateNode attaches a component.
            /// </summary>
            [System.NonSerialized]
            public MapNode                  Instance;
            public string                   NodeID;
            public Vector3                  NodePos;
            public MapNodeProgressItem      Progress;
            public string                   NodeBlock;
            /// <summary>
            /// Direction keys name the neighbour node in each direction. A null or empty key means
            /// there is no neighbour, because NodeItemByKey returns null for it and the searches
            /// skip null children.
            /// </summary>
            public string                   NodeN;
            public string                   NodeE;
            public string                   NodeS;
            public string                   NodeW;
            /// <summary>
            /// Key of a paired node. With crossBlock set, FindPathInternal treats reaching a node
            /// whose opposite is the target as reaching the target, and it expands the opposite's
            /// neighbours as if they belonged to this node.
            /// </summary>
            public string                   NodeOpposite;
            public MapNodeProfileItem       NodeProfile;
            
            //internal vars for pathfinding (runtime only, use with extra caution)
            [System.NonSerialized]
            public int                      _CurrentCost=0;
            /// <summary>
            /// Back-pointer that the searches set when they first enqueue a node. FindPathInternal
            /// follows it from the goal back to the start to rebuild the path.
            /// </summary>
            [System.NonSerialized]
            public ItemMapNode              _NodeSrc;
            /// <summary>
            /// Search state: 0 means not yet seen, 1 means queued and 2 means expanded. Every
            /// search resets it to 0 on all nodes before it starts.
            /// </summary>
            [System.NonSerialized]
            public int                      _VisitStat;
            /// <summary>
            /// Hop count from the last UpdateDistance start. It stays 0 for the start node and for
            /// nodes that were never reached.
            /// </summary>
            [System.NonSerialized]
            public int                      _TempDistance=0;

            public bool             NodeRevealed 
            { 
                // With no Progress object the node counts as revealed, and the setter does
                // nothing.
                get{ return Progress==null||Progress.NodeRevealed;} 
                set{ if(Progress!=null){Progress.NodeRevealed=value;}} 
            }

            public bool             NodeVisited
            { 
                // With no Progress object the node counts as not visited. This is the opposite
                // default to NodeRevealed.
                get{ return Progress!=null&&Progress.NodeVisited;} 
                set{ if(Progress!=null){Progress.NodeVisited=value;}} 
            }

            public ItemMapNode(MapNode instance)
            {
                // Progress must exist before UpdateNode runs, because UpdateNode writes
                // NodeRevealed and node events into it.
                Progress=new MapNodeProgressItem();
                UpdateNode(instance);
            }

            /// <summary>
            /// Rebuilds a scene node from this saved item. If the prefab has no MapNode component,
            /// the GameObject is still returned but Instance is left unchanged. Returns null only
            /// when the prefab is null.
            /// </summary>
            public GameObject InstantiateNode(GameObject prefab)
            {
                if(prefab==null){return null;}
                // NodeProfile.Init() is called before the component is created and the icon sprite
                // is read.
                NodeProfile.Init();
                GameObject go=Object.Instantiate(prefab);
                // The clone is activated explicitly, whatever the prefab's own active state is.
                go.SetActive(true);
                MapNode instance=go.GetComponent<MapNode>();
                if(instance!=null)
                {
                    instance._Item=this;
                    go.transform.position=NodePos;
                    instance.NodeID=NodeID;
                    instance.KeyNodeN=NodeN;
                    instance.KeyNodeE=NodeE;
                    instance.KeyNodeS=NodeS;
                    instance.KeyNodeW=NodeW;
                    instance.KeyNodeOpposite=NodeOpposite;
                    // The key fields are copied onto the component before UpdateMarker and
                    // UpdateIcon run, so those calls see the restored state.
                    instance._Profile=NodeProfile;

                    instance.UpdateMarker();
                    if(NodeProfile.NodeIcon!=null)
                    {
                        instance.UpdateIcon(NodeProfile.NodeIcon.Spr);
                    }
                    this.Instance=instance;
                }
                return go;
            }

            /// <summary>
            /// Copies a scene component's state into the item and links the two both ways.
            /// Register(MapNode) calls it again when an ID is already known, so a reloaded scene
            /// node rebinds to its existing item.
            /// </summary>
            public void UpdateNode(MapNode instance)
            {
                this.Instance=instance;

                NodeID=instance.NodeID;
                NodePos=instance.transform.position;
                NodeProfile=instance.Profile;

                NodeProfile.LevelThumbnail.TexKey=NodeProfile.LevelThumbnail.TexKey;

                NodeProfile.NodeIcon.TexKey=NodeProfile.NodeIcon.TexKey;

                // The reveal state is taken from the component's NodeHidden flag on every call and
                // overwrites whatever Progress held before.
                Progress.NodeRevealed=!instance.NodeHidden;
                // Every call passes all of ListNodeEvents to Progress.AddNodeEvent.
                foreach(var pair in instance.ListNodeEvents)
                {
                    Progress.AddNodeEvent(pair.EventType,pair.EventKey);
                }
                // A node without a block leaves NodeBlock at its previous value. For a new item
                // that value is null.
                if(instance.NodeBlock!=null)
                {
                    NodeBlock=instance.NodeBlock.BlockID;
                }
                NodeN=instance.KeyNodeN;
                NodeE=instance.KeyNodeE;
                NodeS=instance.KeyNodeS;
                NodeW=instance.KeyNodeW;
                NodeOpposite=instance.KeyNodeOpposite;
                
                // The back-reference lets the component reach its item, for example PrepareBattle
                // reads piece._Item.
                instance._Item=this;
                
                if(NodeProfile.NodeIcon!=null)
                {
                    instance.UpdateIcon(NodeProfile.NodeIcon.Spr);
                }
                instance.UpdateMarker();
            }
        }

        /// <summary>
        /// Serializable mirror of one chess piece. It holds the team, the node it stands on, AP,
        /// unit count and the hero and equipment data that event nodes can edit.
        /// </summary>
        [System.Serializable]
        public class ItemMapChesspiece
        {
            [System.NonSerialized]
            public MapChesspiece    Instance;
            public string           CurrentTargetNode;
            public string           ChessID;
            public string           CurrentNodeID;
            public int              ChessTeam;
            public int              ChessUnits;
            public int              MaxAP;
            public int              RemainAP;
            public MapChessProfileItem      ChessProfile;


            public string                                               EventListening;

            /// <summary>
            /// Unlike the node and block items, there is no Progress object here. All state comes
            /// from UpdateChesspiece.
            /// </summary>
            public ItemMapChesspiece(MapChesspiece instance)
            {
                UpdateChesspiece(instance);
            }

            /// <summary>
            /// Rebuilds a chess piece from this saved item and places it on its current node. The
            /// node is looked up with NodeByKey, so nodes have to be instantiated first, or the
            /// piece stays at the prefab position.
            /// </summary>
            public GameObject InstantiateChesspiece(GameObject prefab)
            {
                if(prefab==null){return null;}
                ChessProfile.Init();
                GameObject go=Object.Instantiate(prefab);
                go.SetActive(true);
                MapChesspiece instance=go.GetComponent<MapChesspiece>();
                if(instance!=null)
                {
                    instance.ChessID=ChessID;
                    instance.CurrentNodeID=CurrentNodeID;
                    instance.ChessTeam=ChessTeam;

                    MapNode node=NodeByKey(CurrentNodeID);
                    if(node!=null)
                    {
                        instance.transform.position=node.transform.position;
                    }
                    instance._Profile=ChessProfile;
                    instance._ChessUnits=ChessUnits;
                    instance._Item=this;

                    // The icon is only applied when the texture key is non-empty.
                    if(ChessProfile.ChessIcon!=null&&!string.IsNullOrEmpty(ChessProfile.ChessIcon.TexKey))
                    {
                        instance.UpdateIcon(ChessProfile.ChessIcon.Spr);
                    }

                    // The maximum is set before the remaining AP, so the indicator shows the
                    // restored values.
                    if(instance.APIndicator)
                    {
                        instance.APIndicator.UpdateMaxVal(MaxAP);
                        instance.APIndicator.UpdateAP(RemainAP,true,0);
                    }
                    // After an import this item is already in _dictChessPieces. The component is
                    // therefore marked registered here rather than through
                    // Register(MapChesspiece), which destroys any piece whose ChessID is already
                    // present.
                    instance.Registered=true;
                    this.Instance=instance;
                }
                return go;
            }

            /// <summary>
            /// Pulls live state from a scene piece into the item. The target node starts out equal
            /// to the current node.
            /// </summary>
            public void UpdateChesspiece(MapChesspiece instance)
            {
                this.Instance=instance;
                ChessID=instance.ChessID;
                ChessTeam=instance.ChessTeam;
                CurrentNodeID=instance.CurrentNodeID;
                // CurrentTargetNode is seeded from the current node, not from any separate target
                // on the component.
                CurrentTargetNode=instance.CurrentNodeID;
                MaxAP=instance.MaxAP;
                RemainAP=instance.RemainingAP;
                ChessUnits=instance.ChessUnits;
                ChessProfile=instance.Profile;
                if(ChessProfile.ChessIcon!=null)
                {
                    ChessProfile.ChessIcon.TexKey=ChessProfile.ChessIcon.TexKey; //this would update the texture accordingly
                }
                instance.UpdateIcon(ChessProfile.ChessIcon.Spr);
                instance._Item=this;
            }

            //minor properties that can be edited at event node must be synced manually
            public void UpdateChesspiece(ItemMapChesspiece item)
            {
                // Both items end up pointing at the same ListHeroID list object. The list is not
                // duplicated.
                ListHeroID=item.ListHeroID;
                DictEquipments=item.DictEquipments;
                MaxAP=item.MaxAP;
                RemainAP=item.RemainAP;
            }

            /// <summary>
            /// Hidden in the Unity inspector but still serialized with the item.
            /// </summary>
            [HideInInspector]
            public System.Collections.Generic.List<string>              ListHeroID;
            [HideInInspector]
            public SerializationDictionary<string,EquipmentInventorySaveData>                DictEquipments;
        }     

        /// <summary>
        /// Serializable record of a link between two node IDs. GetLink matches it in either
        /// direction. The searches in this class follow the nodes' direction keys, not these links.
        /// </summary>
        [System.Serializable]
        public class ItemNodeLink
        {
            [System.NonSerialized]
            public MapNodeLink           Instance;
            public string                   NodeIDL,NodeIDR;
            public int                     LinkCost;

            public ItemNodeLink(MapNodeLink instance)
            {
                this.Instance=instance;
                this.NodeIDL=instance.NodeIDL;
                this.NodeIDR=instance.NodeIDR;
                this.LinkCost=instance.Cost;
                // The back-reference lets the link component reach its record.
                instance._Item=this;
            }
        }

        /// <summary>
        /// Serializable mirror of a node block. It holds the block position, the IDs of its member
        /// nodes, its reveal progress and a texture key into _dictTexture.
        /// </summary>
        [System.Serializable]
        public class ItemMapNodeBlock
        {
            [System.NonSerialized]
            public MapNodeBlock                 Instance;
            public string                       BlockID;
            public MapNodeBlockProgressItem     Progress;
            public Vector3                      BlockPos;
            public System.Collections.Generic.List<string>               ListNodeInBlock;
            /// <summary>
            /// Cache for the resolved texture. Only KeyMainTex is saved, and the texture is looked
            /// up again after a load.
            /// </summary>
            [System.NonSerialized]
            public SerializableTexture                   _BlockMainTex;
            public string                       KeyMainTex;

            public bool                         Revealed 
            { 
                // With no Progress object the block counts as revealed, and the setter does
                // nothing.
                get{ return Progress==null||Progress.BlockRevealed;} 
                set{ if(Progress!=null){Progress.BlockRevealed=value;}} 
            }

            /// <summary>
            /// The getter resolves the key lazily through TextureByKey. If the lookup fails, the
            /// cache stays null and the next access tries again. The setter stores the texture and
            /// its key together, so assigning null throws when it reads TexKey.
            /// </summary>
            public SerializableTexture          BlockMainTex
            {
                get
                {
                    if(_BlockMainTex==null)
                    {
                        _BlockMainTex=TextureByKey(KeyMainTex);
                    }
                    return _BlockMainTex;
                }
                set
                {
                    _BlockMainTex=value;
                    KeyMainTex=value.TexKey;
                }
            }

            public ItemMapNodeBlock(MapNodeBlock instance)
            {
                // Progress is created first because UpdateBlock writes Revealed through it.
                Progress=new MapNodeBlockProgressItem();
                UpdateBlock(instance);
            }

            /// <summary>
            /// Rebuilds a block from the saved item. Member nodes are resolved with NodeByKey, so
            /// the nodes have to be instantiated first, or null entries are added to the block's
            /// list.
            /// </summary>
            public GameObject InstantiateBlock(GameObject prefab)
            {
                if(prefab==null){return null;}
                // BlockMainTex.Init() runs before the sprite is passed to UpdateTex.
                BlockMainTex.Init();
                GameObject go=Object.Instantiate(prefab);
                go.transform.position=BlockPos;
                go.SetActive(true);
                MapNodeBlock instance=go.GetComponent<MapNodeBlock>();
                if(instance!=null)
                {
                    instance._Item=this;
                    instance.UpdateTex(BlockMainTex.Spr);
                    instance.UpdateVisible();
                    foreach(var key in ListNodeInBlock)
                    {
                        instance.ListNodeInBlock.Add(NodeByKey(key));
                    }
                    
                    this.Instance=instance;
                }
                return go;
            }

            /// <summary>
            /// Copies position, member node IDs, texture and reveal state from a scene block into
            /// the item. The list is only created when missing, because an item loaded from JSON
            /// already carries one.
            /// </summary>
            public void UpdateBlock(MapNodeBlock instance)
            {
                this.Instance=instance;
                BlockPos=instance.transform.position;
                if(ListNodeInBlock==null)
                {
                    ListNodeInBlock=new System.Collections.Generic.List<string>();
                }
                foreach(var node in instance.ListNodeInBlock)
                {
                    ListNodeInBlock.Add(node.NodeID);
                }
                // Goes through the BlockMainTex setter, so KeyMainTex is updated together with the
                // cached texture.
                BlockMainTex=instance.BlockTex;
                Revealed=instance.Revealed;
                instance.UpdateVisible();
                instance._Item=this;
            }
            
        }

        /// <summary>
        /// Full map snapshot: the layout dictionaries plus the play state in Progress.
        /// ExportSaveData does not fill _dictChessPieces here, because the pieces travel inside
        /// Progress.
        /// </summary>
        [System.Serializable]
        public class NodeMapSaveData
        {
            public NodeMapProgressSaveData          Progress;
            public string                           CurrentChesspiece;
            public SerializationDictionary<string,ItemMapNode>           _dictNodes;
            public SerializationDictionary<string,ItemMapChesspiece>     _dictChessPieces;
            public SerializationDictionary<string,SerializableTexture>       _dictTexture;
            public SerializationDictionary<string,ItemMapNodeBlock>     _dictBlock;
            public SerializationDictionary<string,MapNodeEventItemCollection>         _dictEvents;
            public SerializationDictionary<int,MapNodeTeamInfoItem>         _dictTeamInfo;
            public SerializationDictionary<int,MapNodeWinLostList> _dictWinConditions,_dictLostConditions;
        }

        /// <summary>
        /// The part of the map that changes during play. It can be exported and imported on its own
        /// through the ...ToString and ...FromStr methods.
        /// </summary>
        [System.Serializable]
        public class NodeMapProgressSaveData
        {
            
            public MapNodeEventProgress                             CurrentEventProgress;
            public string                                           CurrentChesspiece;
            public string                                           _SaveSlotData;
            /// <summary>
            /// The queue is saved together with its -1 sentinel, so the round boundary survives a
            /// reload.
            /// </summary>
            public System.Collections.Generic.List<ActionTeam>                      CurrentActionQueue=new System.Collections.Generic.List<ActionTeam>();
            public int                                              RoundCount=0;
            public SerializationDictionary<string,ItemMapChesspiece>                _dictChessPieces=new SerializationDictionary<string, ItemMapChesspiece>();
            public SerializationDictionary<string,MapNodeProgressItem>              _dictNodeProgress=new SerializationDictionary<string, MapNodeProgressItem>();
            public SerializationDictionary<string,MapNodeBlockProgressItem>         _dictBlockProgress=new SerializationDictionary<string, MapNodeBlockProgressItem>();
            public SerializationDictionary<string,string>                           _dictVariables=new SerializationDictionary<string, string>();
        }

        /// <summary>
        /// One entry in the turn queue. TeamID -1 is the round-end sentinel that RegisterTeam adds.
        /// </summary>
        [System.Serializable]
        public class ActionTeam
        {
            public int                  TeamID;
            /// <summary>
            /// Not serialized, so every team is inactive after a load. This is what lets
            /// ResumeRound start the front team's turn again.
            /// </summary>
            [System.NonSerialized]
            public bool                 Active;

            public ActionTeam(int teamID)
            {
                TeamID=teamID;
                Active=false;
            }
        }

        /// <summary>
        /// Global campaign mode. PrepareBattle sets it to Battle, and CoRevealNodes waits for Idle,
        /// holds Event while it runs and then restores Idle.
        /// </summary>
        public static EnumCampaignStatus                 CurrentStatus=EnumCampaignStatus.Idle;
        /// <summary>
        /// JSON of the whole map, written by TempSaveMapStatus.
        /// </summary>
        public string                           _CurrentMapStatus;
        /// <summary>
        /// Only the piece ID is stored. The CurrentChesspiece property resolves it to the live
        /// component on each read.
        /// </summary>
        public string                           _CurrentChesspiece;
        public System.Collections.Generic.List<string>                    _LastMovement;
        public string                           _LastMoveChess;
        /// <summary>
        /// Filled by PrepareBattle with the items of the pieces taking part in a battle.
        /// </summary>
        public System.Collections.Generic.List<ItemMapChesspiece>         _CurrentBattlePiece;
        public string                           _CurrentBattleNode;
        public MapNodeEventProgress                             _CurrentEventProgress;

        public SerializationDictionary<string,ItemMapNode>           _dictNodes;
        public SerializationDictionary<string,ItemMapChesspiece>     _dictChessPieces;
        public SerializationDictionary<string,MapNodeEventItemCollection>         _dictEvents;
        public SerializationDictionary<string,ItemMapNodeBlock>     _dictBlock;
        public System.Collections.Generic.List<ItemNodeLink>                _listNodeLink;
        /// <summary>
        /// Keys of the conditions currently true, kept by UpdateCondition and read by GetCondition.
        /// It is not part of either export.
        /// </summary>
        public System.Collections.Generic.List<string>                          _ListActiveConditon;
        public SerializationDictionary<string,SerializableTexture>          _dictTexture;
        public SerializationDictionary<int,MapNodeTeamInfoItem>        _dictTeamInfo;
        /// <summary>
        /// Named string variables kept by Get/SetCustomString. They are saved with the progress
        /// data.
        /// </summary>
        public SerializationDictionary<string,string>                  _dictVariables;
        public SerializationDictionary<int,MapNodeWinLostList> _dictWinConditions,_dictLostConditions;

        /// <summary>
        /// Reads return null when there is no manager or the ID no longer resolves to a live piece.
        /// Assigning null is ignored, so the property cannot clear the current piece.
        /// </summary>
        public static MapChesspiece CurrentChesspiece
        {
            get
            {
                if(shared==null){return null;}
                return ChesspieceByKey(shared._CurrentChesspiece);
            }
            set
            {
                if(value==null){return;}
                if(shared==null){return;}
                shared._CurrentChesspiece=value.ChessID;
            }
        }
        //sync with the global save data script
        public int                              RoundCount=0;
        /// <summary>
        /// Turn order. The front entry is the team now acting, and the -1 sentinel marks the end of
        /// a round. It stays null until the first RegisterTeam call.
        /// </summary>
        public System.Collections.Generic.List<ActionTeam>                      ActionQueue;

        /// <summary>
        /// Buffers shared by the static searches. FindPathInternal, UpdateDistance and
        /// GetNearestSafeNode all clear and refill _SearchQueue and _tempNodeList, so those
        /// searches must not be nested or run at the same time.
        /// </summary>
        private static System.Collections.Generic.List<MapNodeLink>              _tempLinkList;
        private static System.Collections.Generic.List<ItemMapNode>              _tempNodeList;
        private static System.Collections.Generic.Queue<ItemMapNode>           _SearchQueue;
        private static System.Collections.Generic.List<int>                      _intBuffer;

        /// <summary>
        /// Registers the manager with the MessageCenter and creates the main registries.
        /// _dictTexture, _dictVariables, _ListActiveConditon and ActionQueue stay null here and are
        /// created on first use by the methods that need them.
        /// </summary>
        private MapNodeMgr()
        {
            Share<MessageCenter>.shared.Register(this,true);

            _dictNodes =new SerializationDictionary<string, ItemMapNode>();
            _dictChessPieces=new SerializationDictionary<string, ItemMapChesspiece>();
            _dictEvents=new SerializationDictionary<string, MapNodeEventItemCollection>();
            _dictBlock=new SerializationDictionary<string, ItemMapNodeBlock>();
            _listNodeLink=new System.Collections.Generic.List<ItemNodeLink>();
            _dictTeamInfo=new SerializationDictionary<int, MapNodeTeamInfoItem>();
            _dictWinConditions=new SerializationDictionary<int, MapNodeWinLostList>();
            _dictLostConditions=new SerializationDictionary<int, MapNodeWinLostList>();
            

        }

        ~MapNodeMgr()
        {
             Share<MessageCenter>.shared.UnRegister(this,false);
        }

        public static float             _Tolerance=0.1f;
        /// <summary>
        /// Nodes with a null or empty ID are ignored. An ID that is already known updates the
        /// existing item, which keeps its Progress object, instead of adding a second item.
        /// </summary>
        public void Register(MapNode node)
        {
            if(node==null){return;}
            if(!string.IsNullOrEmpty(node.NodeID))
            {
                ItemMapNode item;
                if(_dictNodes.Dict.TryGetValue(node.NodeID,out item))
                {
                    item.UpdateNode(node);
                    
                }
                else
                {
                    _dictNodes.Dict.Add(node.NodeID,new ItemMapNode(node));
                }
            }
        }
        public void UnRegister(MapNode node)
        {
            if(node==null){return;}
            _dictNodes.Dict.Remove(node.NodeID);
        }

        /// <summary>
        /// Returns true only when the piece is new and has an ID. A second piece with an ID already
        /// present has its GameObject destroyed and returns false. The first piece registered
        /// becomes the current chess piece.
        /// </summary>
        public bool Register(MapChesspiece piece)
        {
            if(piece==null){return false;}
            if(!string.IsNullOrEmpty(piece.ChessID))
            {
                bool      newTeam=false;
                // This is checked before the piece is added. While the queue is empty,
                // GetActiveChesspiece returns nothing, so every piece looks like the first of its
                // team. The avoidDuplicate flag passed below stops a team from being queued twice.
                if(GetActiveChesspiece(piece.ChessTeam).Count<1)
                {
                    newTeam=true;
                }
                ItemMapChesspiece item;
                if(_dictChessPieces.Dict.TryGetValue(piece.ChessID,out item))
                {
                    GameObject.Destroy(piece.gameObject);
                    return false;
                }
                else
                {
                    _dictChessPieces.Dict.Add(piece.ChessID,new ItemMapChesspiece(piece));
                    if(newTeam)
                    {
                        shared.RegisterTeam(piece.ChessTeam,true);
                    }
                    piece.Registered=true;
                    if(CurrentChesspiece==null)
                    {
                        CurrentChesspiece=piece;
                    }
                    return true;
                }
            }
            return false;
        }
        public void UnRegister(MapChesspiece piece)
        {
            if(piece==null){return;}
            _dictChessPieces.Dict.Remove(piece.ChessID);
        }

        /// <summary>
        /// Links are matched by component reference, not by endpoint IDs, so two components joining
        /// the same pair are both kept.
        /// </summary>
        public void Register(MapNodeLink link)
        {
            if(link==null){return;}
            if(_listNodeLink==null)
            {
                _listNodeLink=new System.Collections.Generic.List<ItemNodeLink>();
            }
            ItemNodeLink item=_listNodeLink.Find(i=>i.Instance==link);
            if(item!=null)
            {
                return;
            }
            _listNodeLink.Add(new ItemNodeLink(link));
        }
        public void UnRegister(MapNodeLink link)
        {
            if(link==null){return;}
            _listNodeLink.RemoveAll(i=>i.Instance==link);
        }

        /// <summary>
        /// Same pattern as nodes: empty IDs are ignored, and a known ID refreshes its existing
        /// item.
        /// </summary>
        public void Register(MapNodeBlock block)
        {
            if(block==null){return;}
            if(!string.IsNullOrEmpty(block.BlockID))
            {
                ItemMapNodeBlock item;
                if(_dictBlock.Dict.TryGetValue(block.BlockID,out item))
                {
                    item.UpdateBlock(block);
                }
                else
                {
                    _dictBlock.Dict.Add(block.BlockID,new ItemMapNodeBlock(block));
                }
            }
        }
        public void UnRegister(MapNodeBlock block)
        {
            if(block==null){return;}
            _dictBlock.Dict.Remove(block.BlockID);
        }

        /// <summary>
        /// The first collection registered under a key wins. Later ones with the same key, null
        /// collections and empty collections are all ignored.
        /// </summary>
        public void Register(MapNodeEventItemCollection eventItem, string eventKey)
        {
            if(eventItem==null){return;}
            if(eventItem.ListEvents.Count==0){return;}
            if(!string.IsNullOrEmpty(eventKey))
            {
                if(_dictEvents.Dict.ContainsKey(eventKey)){return;}
                _dictEvents.Dict.Add(eventKey,eventItem);
                
            }
        }

        /// <summary>
        /// Only replaces a collection that is already registered under the key. An unknown key is
        /// never added here.
        /// </summary>
        public void UpdateEventItem(MapNodeEventItemCollection eventItem, string eventKey)
        {
            if(eventItem==null){return;}
            if(eventItem.ListEvents.Count==0){return;}
            if(!string.IsNullOrEmpty(eventKey))
            {
                if(_dictEvents.Dict.ContainsKey(eventKey))
                {
                    _dictEvents.Dict[eventKey]=eventItem;
                }
            }
        }

        /// <summary>
        /// Conditions are grouped by ConditionTeam in the win or loss dictionary chosen by IsWin.
        /// Within a team, a condition whose ItemKey is already listed is skipped.
        /// </summary>
        public void Register(MapNodeWinLostItem winLostItem)
        {
            if(winLostItem==null){return;}
            var sdic=_dictWinConditions;
            if(!winLostItem.IsWin)
            {
                sdic=_dictLostConditions;
            }
            MapNodeWinLostList list;
            if(sdic.Dict.TryGetValue(winLostItem.ConditionTeam,out list))
            {
                if(list.TargetList.Find(i=>i.ItemKey==winLostItem.ItemKey)!=null)
                {
                    return;
                }
                list.TargetList.Add(winLostItem);
            }
            else
            {
                list=new MapNodeWinLostList();
                list.TargetList.Add(winLostItem);
                sdic.Dict.Add(winLostItem.ConditionTeam,list);
            }
        }

        /// <summary>
        /// The first info registered for a team ID wins, and later ones are ignored.
        /// </summary>
        public void Register(MapNodeTeamInfoItem teamInfo)
        {
            if(teamInfo==null){return;}
            if(shared._dictTeamInfo.Dict.TryGetValue(teamInfo.TeamID,out var item))
            {
                return;
            }
            else
            {
                shared._dictTeamInfo.Dict.Add(teamInfo.TeamID,teamInfo);
            }
        }

        /// <summary>
        /// Returns null while the queue is missing or empty. Between rounds it can briefly be the
        /// -1 sentinel.
        /// </summary>
        public ActionTeam CurrentTeam
        {
            get
            {
                if(ActionQueue!=null&&ActionQueue.Count>0)
                {
                    return ActionQueue[0];
                }
                return null;
            }
        }

        /// <summary>
        /// Adds a team to the turn queue. With avoidDuplicate set, a team already in the queue is
        /// skipped.
        /// </summary>
        public void RegisterTeam(int teamID,bool avoidDuplicate=false)
        {
            if(ActionQueue==null)
            {
                ActionQueue=new System.Collections.Generic.List<ActionTeam>();
            }
            if(avoidDuplicate)
            {
                var existing=ActionQueue.Find(i=>i.TeamID==teamID);
                if(existing!=null){return;}
            }
            bool isFirst=false;
            if(ActionQueue.Count==0)
            {
                isFirst=true;
                // RoundCount restarts at 0 whenever the queue is rebuilt from empty.
                ActionQueue.Add(new ActionTeam(-1)); //for trigger round checking only
                RoundCount=0;
            }
            // The -1 sentinel sits at the end of a round, so a new team is inserted just before
            // it. With queue [A,B,-1] and new team C the result is [A,B,C,-1]. Teams added
            // mid-round join the current round. While the sentinel is in front, as before the
            // first round, the team is appended behind it instead.
            int insertIndex=ActionQueue.FindIndex(i=>i.TeamID<0);
            if(insertIndex==0){insertIndex=ActionQueue.Count;}
            
            var actionTeam=new ActionTeam(teamID);
            
            ActionQueue.Insert(insertIndex,actionTeam);

            if(isFirst)
            {
                // Only the first registration starts play. The coroutine waits one frame, then
                // ResumeRound, as after a load, closes round 0, rotates the sentinel to the back
                // and starts the first real team as round 1. Teams registered in the same frame are
                // therefore already queued when the first turn begins.
                Singleton<CoroutineUtil>.shared.StartCoroutine(CoEndRound(),EnumLifeTime.LIFETIME_SCENE);
            }
        }
        private System.Collections.IEnumerator CoEndRound()
        {
            yield return null;
            ResumeRound(true);
        }

        /// <summary>
        /// Returns null for teams without info. The round banner then receives null.
        /// </summary>
        public MapNodeTeamInfoItem TeamInfoByID(int teamID)
        {
            if(_dictTeamInfo.Dict.TryGetValue(teamID,out var item))
            {
                return item;
            }
            return null;
        }

        /// <summary>
        /// Removes every queue entry for the team. If that team was acting, ResumeRound(true)
        /// starts whichever team is now at the front, with its AP reset.
        /// </summary>
        public void RemoveTeam(int teamID)
        {
            if(ActionQueue==null){return;}
            bool needResume=false;
            if(CurrentTeam.TeamID==teamID)
            {
                needResume=true;
            }
            ActionQueue.RemoveAll(i=>i.TeamID==teamID);
            if(needResume)
            {
                ResumeRound(true);
            }
        }

        

        /// <summary>
        /// Ends the front team's turn by moving it to the back and starting the next entry. From
        /// [A,B,-1], ending A gives [B,-1,A] and starts B. Ending B gives [-1,A,B]. Because the
        /// sentinel is now in front, the round banner shows RoundCount+1, RoundCount goes up by
        /// one, the sentinel rotates to give [A,B,-1], and A starts.
        /// </summary>
        public void EndRound()
        {
            var current = ActionQueue[0];
            current.Active=false;
            ActionQueue.Remove(current);
            ActionQueue.Add(current);
            Debug.Log("Round of team "+current.TeamID+" End.");
            var next = ActionQueue[0];
            // This lambda captures the variable next, not its value. When actionNextRound
            // reassigns next, the team actually started is the one behind the sentinel.
            System.Action    actionNextTeam=()=>{
                                foreach(var i in GetActiveChesspiece(next.TeamID))
                                {
                                    i.ResetAP();
                                }
                                next.Active=true;
                                Share<MessageCenter>.shared.SendMessage("WM.NODEMAP.ROUND.START",next.TeamID,true);
                                Debug.Log("Round of team "+next.TeamID+" Started.");
            };

            // If a banner UI is present, each step waits for the banner's callback. Without a
            // banner, the steps run immediately in the same call.
            var banner=CurrentBaseT<UI_NodeMapRoundUpdateBanner>.current;
            System.Action    actionNextRound=()=>{
                Debug.Log("---ROUND "+RoundCount+" END---");
                RoundCount+=1;
                ActionQueue.Remove(next);
                ActionQueue.Add(next);
                next=ActionQueue[0];
                Share<MessageCenter>.shared.SendMessage("WM.NODEMAP.NEW.ROUND",this.RoundCount);
                Share<MessageCenter>.shared.SendMessage("WM.NODEMAP.UPDATE.UI",this.RoundCount);
                if(banner!=null)
                {
                    banner.ShowTeamBanner(TeamInfoByID(next.TeamID),actionNextTeam);
                }
                else
                {
                    actionNextTeam();
                }
            };

            if(next.TeamID<0)
            {
                if(banner!=null)
                {
                    banner.ShowRoundBanner(RoundCount+1,actionNextRound);
                }
                else
                {
                    actionNextRound();
                }
            }
            else
            {
                if(banner!=null)
                {
                    banner.ShowTeamBanner(TeamInfoByID(next.TeamID),actionNextTeam);
                }
                else
                {
                    actionNextTeam();
                }
                
            }
        }

        /// <summary>
        /// Starts or resumes the front team's turn without rotating past it. If the sentinel is in
        /// front, it first closes the round and moves the sentinel to the back. A team that is
        /// already Active is left as it is, so repeated calls only refresh the UI. After a load
        /// every team is inactive, so the turn restarts. AP is reset only when resetAP is true.
        /// </summary>
        public void ResumeRound(bool resetAP=false)
        {
            if(ActionQueue==null){return;}
            if(ActionQueue.Count==0){return;}
            var current = ActionQueue[0];
            if(current.TeamID<0)
            {
                Debug.Log("---ROUND "+RoundCount+" END---");
                RoundCount+=1;
                ActionQueue.Remove(current);
                ActionQueue.Add(current);
                current=ActionQueue[0];
                Share<MessageCenter>.shared.SendMessage("WM.NODEMAP.NEW.ROUND",this.RoundCount);
            }
            Share<MessageCenter>.shared.SendMessage("WM.NODEMAP.UPDATE.UI");
            if(current.Active){return;}
            current.Active=true;
            if(resetAP)
            {
                foreach(var i in GetActiveChesspiece(current.TeamID))
                {
                    i.ResetAP();
                }
                
            }
            // Listeners receive resetAP, so they can tell a fresh turn (true) from a resumed one
            // (false).
            Share<MessageCenter>.shared.SendMessage("WM.NODEMAP.ROUND.START",current.TeamID,resetAP);
            if(resetAP)
            {
                Debug.Log("Round of team "+current.TeamID+" Started.");
            }
            else
            {
                Debug.Log("Round of team "+current.TeamID+" Resumed.");
            }
        }

        /// <summary>
        /// Also removes the sentinel, so the next RegisterTeam counts as the first one and
        /// schedules a fresh start at round 0.
        /// </summary>
        public void ResetActionQueue()
        {
            RoundCount=0;
            if(ActionQueue!=null)
            {ActionQueue.Clear();}
        }

        /// <summary>
        /// Builds the full snapshot. Textures, profiles and events are prepared for serialization
        /// first, and block textures are added to _dictTexture so TextureByKey can resolve
        /// KeyMainTex after a load. The snapshot holds the live dictionaries by reference, not
        /// copies, so it is meant to be serialized at once, as ExportSaveDataToStr does.
        /// </summary>
        public NodeMapSaveData ExportSaveData(bool exportProgress=true)
        {
            NodeMapSaveData saveData=new NodeMapSaveData();

            saveData.Progress=new NodeMapProgressSaveData();

            saveData.Progress=ExportProgressData();

            ///====Prepare all cached data for serialization====///
            foreach(var item in _dictNodes.Dict)
            {
                item.Value.NodeProfile.SerializeInit();
            }
            foreach(var item in _dictChessPieces.Dict)
            {
                item.Value.ChessProfile.SerializeInit();
            }
            foreach(var item in _dictBlock.Dict)
            {
                item.Value.BlockMainTex.Init();
                TryAddTexture(item.Value.BlockMainTex);
            }
            foreach(var item in _dictEvents.Dict)
            {
                item.Value.SerializeInit();
            }
            foreach(var item in _dictTeamInfo.Dict)
            {
                item.Value.TexTeamIcon.Init();
            }
            //==================================================//

            saveData.CurrentChesspiece=_CurrentChesspiece;
            saveData._dictNodes=_dictNodes;
            saveData._dictBlock=_dictBlock;
            saveData._dictTexture=_dictTexture;
            saveData._dictEvents=_dictEvents;
            saveData._dictTeamInfo=_dictTeamInfo;
            saveData._dictWinConditions=_dictWinConditions;
            saveData._dictLostConditions=_dictLostConditions;

            //==================================================//
            foreach(var item in saveData._dictTexture.Dict)
            {
                item.Value.Init();
            }
            //==================================================//

            return saveData;
        }

        /// <summary>
        /// Collects the play state. Node and block progress go into new dictionaries keyed by the
        /// same IDs, but the values are the items' own Progress objects. The action queue and chess
        /// piece dictionary are passed by reference. Team Active flags are not serialized.
        /// </summary>
        public NodeMapProgressSaveData ExportProgressData()
        {
            NodeMapProgressSaveData saveData=new NodeMapProgressSaveData();

            saveData.CurrentChesspiece=_CurrentChesspiece;
            saveData._dictChessPieces=_dictChessPieces;

            saveData._dictNodeProgress=new SerializationDictionary<string, MapNodeProgressItem>();
            saveData._dictBlockProgress=new SerializationDictionary<string, MapNodeBlockProgressItem>();

            saveData._dictVariables=_dictVariables;
           
            
            //sync with save data
            saveData.CurrentActionQueue=ActionQueue;
            saveData.RoundCount=RoundCount;
            saveData.CurrentEventProgress=_CurrentEventProgress;
            foreach(var item in _dictNodes.Dict)
            {
                saveData._dictNodeProgress.Dict.Add(item.Key,item.Value.Progress);
            }
            foreach(var item in _dictBlock.Dict)
            {
                saveData._dictBlockProgress.Dict.Add(item.Key,item.Value.Progress);
            }
            return saveData;
        }

        public string ExportProgressDataToString()
        {
            return JsonUtility.ToJson(ExportProgressData());
        }

        /// <summary>
        /// Applies play state on top of the current layout. Live chess piece GameObjects are
        /// destroyed, and the loaded piece items have no Instance, so each one needs
        /// InstantiateChesspiece to appear again. Progress is only applied to nodes and blocks
        /// already in the registries. Saved entries for unknown IDs are dropped, and nodes missing
        /// from the save keep their current progress.
        /// </summary>
        public void ImportProgressData(NodeMapProgressSaveData src)
        {
            if(src==null){return;}
            
            ActionQueue=src.CurrentActionQueue;
            RoundCount=src.RoundCount;

            if(_dictChessPieces!=null)
            {
                // The loop runs over a copy, so it stays valid if the dictionary changes while
                // pieces are destroyed.
                foreach(var piece in new System.Collections.Generic.List<ItemMapChesspiece>(_dictChessPieces.Dict.Values))
                {
                    if(piece.Instance!=null)
                    {
                        GameObject.Destroy(piece.Instance.gameObject);
                    }
                }
            }            
            _dictChessPieces=src._dictChessPieces;
            _CurrentChesspiece=src.CurrentChesspiece;
            _dictVariables=src._dictVariables;
            _CurrentEventProgress=src.CurrentEventProgress;

            if(src._dictNodeProgress!=null)
            {
                foreach(var item in _dictNodes.Dict)
                {
                    if(src._dictNodeProgress.Dict.TryGetValue(item.Key,out var progress))
                    {
                        item.Value.Progress=progress;
                    }
                }
            }
            if(src._dictBlockProgress!=null)
            {
                foreach(var item in _dictBlock.Dict)
                {
                    if(src._dictBlockProgress.Dict.TryGetValue(item.Key,out var progress))
                    {
                        item.Value.Progress=progress;
                    }
                }
            }
        }

        public void ImportProgressDataFromStr(string str)
        {
            NodeMapProgressSaveData data=JsonUtility.FromJson<NodeMapProgressSaveData>(str);
            ImportProgressData(data);
        }

        public string ExportSaveDataToStr(bool saveProgress=true)
        {
            //dirty fix for the bug that node were saved in wrong order
            foreach(var item in shared._dictChessPieces.Dict.Values)
            {
                // Assigning CurrentNode to itself runs its setter once for every live piece before
                // the export.
                if(item.Instance!=null)
                {
                    item.Instance.CurrentNode=item.Instance.CurrentNode;
                }
            }

            return JsonUtility.ToJson(ExportSaveData(saveProgress));
        }

        /// <summary>
        /// Keeps a JSON snapshot in _CurrentMapStatus rather than writing it anywhere else.
        /// </summary>
        public void TempSaveMapStatus()
        {
            _CurrentMapStatus=this.ExportSaveDataToStr();
        }

        /// <summary>
        /// Replaces the whole map. Every live node, link and block GameObject is destroyed, then
        /// the layout dictionaries are swapped in before ImportProgressData, which looks up
        /// _dictNodes and _dictBlock by key. Links are not in the save data, so _listNodeLink stays
        /// empty until links are registered again, for example with AutoGenerateLink. Loaded items
        /// have no Instance: nodes have to be instantiated before blocks and pieces, since those
        /// resolve nodes with NodeByKey.
        /// </summary>
        public void ImportSaveData(NodeMapSaveData src)
        {
            if(src==null){return;}
            if(_dictNodes!=null)
            {
                foreach(var node in new System.Collections.Generic.List<ItemMapNode>(_dictNodes.Dict.Values))
                {
                    if(node.Instance!=null)
                    {
                        GameObject.Destroy(node.Instance.gameObject);
                    }
                }
            }

            if(_listNodeLink!=null)
            {
                foreach(var link in _listNodeLink.ToArray())
                {
                    GameObject.Destroy(link.Instance.gameObject);
                }
                _listNodeLink.Clear();
            }

            if(_dictBlock!=null)
            {
                foreach(var block in new System.Collections.Generic.List<ItemMapNodeBlock>(_dictBlock.Dict.Values))
                {
                    if(block.Instance!=null)
                    {
                        GameObject.Destroy(block.Instance.gameObject);
                    }
                }
            }
            _dictNodes=src._dictNodes;
            _dictTexture=src._dictTexture;
            _dictBlock=src._dictBlock;
            _dictEvents=src._dictEvents;
            _dictTeamInfo=src._dictTeamInfo;
            _dictWinConditions=src._dictWinConditions;
            _dictLostConditions=src._dictLostConditions;
            ///===========///
            foreach(var item in _dictEvents.Dict)
            {
                item.Value.Init();
            }
            foreach(var item in _dictTeamInfo.Dict)
            {
                item.Value.TexTeamIcon.Init();
            }
            ///===========///
            ImportProgressData(src.Progress);
        }

        public void ImportSaveDataFromStr(string src)
        {
            NodeMapSaveData data=JsonUtility.FromJson<NodeMapSaveData>(src);
            ImportSaveData(data);
        }


        /// <summary>
        /// Creates one link for each neighbour key on every live node. ContainLink matches either
        /// direction, so A→B and B→A yield a single link, provided each new link is already in
        /// _listNodeLink when the reverse direction is checked. The keys are read from the
        /// components, not from the saved items.
        /// </summary>
        public static void AutoGenerateLink(GameObject prefabLink)
        {
            foreach(var node in shared._dictNodes.Dict.Values)
            {
                if(node.Instance!=null)
                {
                    if(!string.IsNullOrEmpty(node.Instance.KeyNodeN)&&!ContainLink(node.NodeID,node.Instance.KeyNodeN))
                    {
                        MapNodeLink.CreateLink(prefabLink,node.NodeID,node.Instance.KeyNodeN);
                    }
                    if(!string.IsNullOrEmpty(node.Instance.KeyNodeE)&&!ContainLink(node.NodeID,node.Instance.KeyNodeE))
                    {
                        MapNodeLink.CreateLink(prefabLink,node.NodeID,node.Instance.KeyNodeE);
                    }
                    if(!string.IsNullOrEmpty(node.Instance.KeyNodeS)&&!ContainLink(node.NodeID,node.Instance.KeyNodeS))
                    {
                        MapNodeLink.CreateLink(prefabLink,node.NodeID,node.Instance.KeyNodeS);
                    }
                    if(!string.IsNullOrEmpty(node.Instance.KeyNodeW)&&!ContainLink(node.NodeID,node.Instance.KeyNodeW))
                    {
                        MapNodeLink.CreateLink(prefabLink,node.NodeID,node.Instance.KeyNodeW);
                    }
                }
            }
        }


        /// <summary>
        /// Returns null both for unknown keys and for items that have no live component.
        /// </summary>
        public static MapNode NodeByKey(string key)
        {
            var i=NodeItemByKey(key);
            return i?.Instance;
        }

        /// <summary>
        /// Returns null for null or empty keys. This is what lets the searches pass missing
        /// direction keys straight through.
        /// </summary>
        public static ItemMapNode NodeItemByKey(string key)
        {
            if(string.IsNullOrEmpty(key))
            {
                return null;
            }
            ItemMapNode item;
            if(shared._dictNodes.Dict.TryGetValue(key,out item))
            {
                return item;
            }
            return null;
        }

        public static MapChesspiece ChesspieceByKey(string key)
        {
            {
                var i=shared;
                if(i==null){return null;}
            }
            if(string.IsNullOrEmpty(key))
            {
                return null;
            }
            ItemMapChesspiece item;
            if(shared._dictChessPieces.Dict.TryGetValue(key,out item))
            {
                return item.Instance;
            }
            return null;
        }

        public static MapNodeEventItemCollection EventByKey(string key)
        {
            {
                var i=shared;
                if(i==null){return null;}
            }
            if(string.IsNullOrEmpty(key))
            {
                return null;
            }
            MapNodeEventItemCollection item;
            if(shared._dictEvents.Dict.TryGetValue(key,out item))
            {
                return item;
            }
            return null;
        }

        /// <summary>
        /// Returns a new array on each call, so the caller's result is not affected when
        /// _tempLinkList is reused. Every registered link needs a live Instance for the StartFrom
        /// test.
        /// </summary>
        public static MapNodeLink[] AllLinkByKey(string nodeKey)
        {
            {
                var i=shared;
                if(i==null){return new MapNodeLink[0];}
            }
            if(_tempLinkList==null)
            {
                _tempLinkList=new System.Collections.Generic.List<MapNodeLink>();
            }
            _tempLinkList.Clear();
            var l=shared._listNodeLink.FindAll(i=>i.Instance.StartFrom(nodeKey));
            
            foreach(var item in l)
            {
                _tempLinkList.Add(item.Instance);
            }
            
            return _tempLinkList.ToArray();
        }
        
        public static MapNodeBlock BlockByKey(string key)
        {
            {
                var i=shared;
                if(i==null)
                {
                    return null;
                }
            }
            if(string.IsNullOrEmpty(key))
            {
                return null;
            }
            ItemMapNodeBlock item;
            if(shared._dictBlock.Dict.TryGetValue(key,out item))
            {
                return item.Instance;
            }
            return null;
        }

        /// <summary>
        /// A null key returns null quietly. An empty string is still looked up, and a key that is
        /// not found logs an error and returns null.
        /// </summary>
        public static SerializableTexture TextureByKey(string key)
        {
            {
                var i=shared;
                if(i==null)
                {
                    return null;
                }
            }
            if(key==null)
            {
                return null;
            }
            if(shared._dictTexture==null)
            {
                return null;
            }
            SerializableTexture tex;
            if(shared._dictTexture.Dict.TryGetValue(key,out tex))
            {
                return tex;
            }
            Debug.LogError("Texture missing!!!");
            return null;
        }

        /// <summary>
        /// The first texture stored under a key is kept, and later textures with the same TexKey
        /// are ignored.
        /// </summary>
        public static void TryAddTexture(SerializableTexture tex)
        {
            if(tex==null)
            {
                return;            
            }
            var instance=shared;
            if(instance==null)
            {
                return ;
            }
            if(instance._dictTexture==null)
            {
                instance._dictTexture=new SerializationDictionary<string, SerializableTexture>();
            }
            var tex_dir=instance._dictTexture;
            if(!tex_dir.Dict.ContainsKey(tex.TexKey))
            {
                tex_dir.Dict.Add(tex.TexKey,tex);
            }
        }

        /// <summary>
        /// The match ignores order: GetLink("a","b") also finds a link stored with NodeIDL "b" and
        /// NodeIDR "a".
        /// </summary>
        public static MapNodeMgr.ItemNodeLink GetLink(string k1,string k2)
        {
            var instance=shared;
            if(instance==null)
            {
                return null;
            }
            return instance._listNodeLink.Find(i=>(i.NodeIDL==k1&&i.NodeIDR==k2)||(i.NodeIDL==k2&&i.NodeIDR==k1));
        }

        public static bool ContainLink(string k1,string k2)
        {
            return (GetLink(k1,k2)!=null);
        }

        /// <summary>
        /// Breadth-first search over direction keys, so the result has the fewest steps. The list
        /// excludes the start and ends at the node reached. For A→B→C it is [B,C], and when start
        /// equals end it is an empty list, not null. A negative chessGroup ignores node locks. With
        /// ignoreHidden, unrevealed nodes are never entered. Every node reached needs a live
        /// Instance.
        /// </summary>
        public static System.Collections.Generic.List<string> FindPathInternal(int chessGroup,string keyStart,string keyEnd,bool ignoreHidden,bool crossBlock)
        {
            var instance=shared;
            if(instance==null)
            {
                return null;
            }
            if(instance._dictNodes==null)
            {
                return null;
            }
            var t_item=NodeItemByKey(keyStart);
            if(t_item==null)
            {
                return null;
            }

            bool    isGod=chessGroup<0;
            foreach(var node in instance._dictNodes.Dict.Values)
            {
                // Every node's scratch state is reset, so each search costs a pass over all nodes
                // even for short paths.
                node._CurrentCost=int.MaxValue;
                node._NodeSrc=null;
                node._VisitStat=0;
            }

            t_item._CurrentCost=0;
            t_item._VisitStat=1;
            if(_SearchQueue==null)
            {
                _SearchQueue=new System.Collections.Generic.Queue<ItemMapNode>();
            }
            if(_tempNodeList==null)
            {
                _tempNodeList=new System.Collections.Generic.List<ItemMapNode>();
            }
            _SearchQueue.Clear();
            _SearchQueue.Enqueue(t_item);

            while(_SearchQueue.Count>0)
            {
                var node=_SearchQueue.Dequeue();  

                // The target test happens on dequeue. With crossBlock, a node whose opposite is
                // keyEnd ends the search there, and the returned path then ends on that node
                // rather than on keyEnd.
                if(node.NodeID==keyEnd||(node.NodeOpposite==keyEnd&&crossBlock))
                {
                    System.Collections.Generic.List<string> records=new System.Collections.Generic.List<string>();
                    var next=node;
                    // The _NodeSrc chain always leads back to the start, because only the start
                    // enters the queue without a source.
                    while(next.NodeID!=keyStart)
                    {
                        records.Insert(0,next.NodeID);
                        next=next._NodeSrc;
                    }

                    return records;
                }

                // The opposite node is marked expanded so it is never queued on its own. Its
                // neighbours are added below as if they were this node's neighbours.
                node._VisitStat=2;
                ItemMapNode opItem=null;
                if(crossBlock)
                {
                    opItem=NodeItemByKey(node.NodeOpposite);
                }
                if(opItem!=null)
                {
                    opItem._VisitStat=2;
                }

                _tempNodeList.Clear();
                // A node locked for this group can still be entered, but its neighbours are not
                // expanded, so it becomes a dead end. This includes the start node.
                if(isGod||!node.Instance.NodeLocked(chessGroup))
                {
                    _tempNodeList.Add(NodeItemByKey(node.Instance.KeyNodeN));
                    _tempNodeList.Add(NodeItemByKey(node.Instance.KeyNodeE));
                    _tempNodeList.Add(NodeItemByKey(node.Instance.KeyNodeS));
                    _tempNodeList.Add(NodeItemByKey(node.Instance.KeyNodeW));
                }
                if(opItem!=null)
                {
                    if(isGod||!opItem.Instance.NodeLocked(chessGroup))
                    {
                        _tempNodeList.Add(NodeItemByKey(opItem.Instance.KeyNodeN));
                        _tempNodeList.Add(NodeItemByKey(opItem.Instance.KeyNodeE));
                        _tempNodeList.Add(NodeItemByKey(opItem.Instance.KeyNodeS));
                        _tempNodeList.Add(NodeItemByKey(opItem.Instance.KeyNodeW));
                    }
                    
                }

                foreach(var child in _tempNodeList)
                {                    
                    // The first discovery wins and later ones are ignored. Breadth-first order
                    // means that first discovery already has the fewest steps.
                    if(child!=null&&child._VisitStat<=0)
                    {
                        if(!child.NodeRevealed&&ignoreHidden)
                        {
                            continue;
                        }
                        child._NodeSrc=node;
                        child._VisitStat=1;
                        _SearchQueue.Enqueue(child);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// If no route exists for the group, the search repeats with locks ignored. A locked route
        /// is then returned rather than null, and callers cannot tell which search succeeded. Null
        /// means no route exists even without locks, or the start is unknown.
        /// </summary>
        public static System.Collections.Generic.List<string> FindPath(int chessGroup,string keyStart,string keyEnd, bool ignoreHidden=true)
        {
            //first try find the normal path
            if(NodeItemByKey(keyStart)==null)
            {
                return null;
            }
            var path=FindPathInternal(chessGroup,keyStart,keyEnd,ignoreHidden,false);
            if(path==null)
            {
                path=FindPathInternal(-1,keyStart,keyEnd,ignoreHidden,false);
            }
            return path;
        }

        /// <summary>
        /// Same two-stage search as FindPath, with opposite nodes counted as reaching the goal and
        /// as shared neighbours.
        /// </summary>
        public static System.Collections.Generic.List<string> FindPathAcrossBlock(int chessGroup,string keyStart,string keyEnd, bool ignoreHidden=true)
        {
            //first try find the normal path
            if(NodeItemByKey(keyStart)==null)
            {
                return null;
            }
            var path=FindPathInternal(chessGroup,keyStart,keyEnd,ignoreHidden,true);
            if(path==null)
            {
                path=FindPathInternal(-1,keyStart,keyEnd,ignoreHidden,true);
            }
            return path;
        }

        /// <summary>
        /// Computes hop counts from keyStart with a breadth-first search that ignores locks and
        /// reveal state, then marks nodes farther than MaxDistance as Invalid. On a chain S-A-B-C
        /// with MaxDistance 2, A is 1, B is 2 and C is 3, so only C is marked Invalid.
        /// </summary>
        public static void UpdateDistance(string keyStart,int MaxDistance)
        {
            var instance=shared;
            if(instance==null)
            {
                return;
            }
            if(instance._dictNodes==null)
            {
                return;
            }
            var t_item=NodeItemByKey(keyStart);
            if(t_item==null)
            {
                return;
            }
            foreach(var node in instance._dictNodes.Dict.Values)
            {
                node._CurrentCost=int.MaxValue;
                node._NodeSrc=null;
                node._VisitStat=0;
                node._TempDistance=0;
            }

            t_item._CurrentCost=0;
            t_item._VisitStat=1;
            if(_SearchQueue==null)
            {
                _SearchQueue=new System.Collections.Generic.Queue<ItemMapNode>();
            }
            if(_tempNodeList==null)
            {
                _tempNodeList=new System.Collections.Generic.List<ItemMapNode>();
            }
            _SearchQueue.Clear();
            _SearchQueue.Enqueue(t_item);

            while(_SearchQueue.Count>0)
            {
                var node=_SearchQueue.Dequeue();               
                node._VisitStat=2;
                _tempNodeList.Clear();
                _tempNodeList.Add(NodeItemByKey(node.Instance.KeyNodeN));
                _tempNodeList.Add(NodeItemByKey(node.Instance.KeyNodeE));
                _tempNodeList.Add(NodeItemByKey(node.Instance.KeyNodeS));
                _tempNodeList.Add(NodeItemByKey(node.Instance.KeyNodeW));

                foreach(var child in _tempNodeList)
                {                    
                    if(child!=null&&child._VisitStat<=0)
                    {
                        // In breadth-first order the first discovery already has the smallest
                        // count, so this test passes whenever the node is unseen.
                        if(child._CurrentCost>(node._CurrentCost+1))
                        {
                            child._NodeSrc=node;
                            child._CurrentCost=node._CurrentCost+1;
                            child._TempDistance=child._CurrentCost;
                            child._VisitStat=1;
                            _SearchQueue.Enqueue(child);
                        }
                    }
                }
            }
            // Unreached nodes keep _TempDistance 0 and therefore stay None, as does the start
            // node. Every node here needs a live Instance.
            foreach(var node in instance._dictNodes.Dict.Values)
            {
                node.Instance.UpdateState(node._TempDistance>MaxDistance?EnumNodeStatus.Invalid:EnumNodeStatus.None);
            }
        }

        /// <summary>
        /// Puts every node back to None. Like UpdateDistance, it needs every registered node to
        /// have a live Instance.
        /// </summary>
        public static void ResetDistance()
        {
            var instance=shared;
            if(instance==null)
            {
                return;
            }
            if(instance._dictNodes==null)
            {
                return;
            }
            foreach(var node in instance._dictNodes.Dict.Values)
            {
                node._TempDistance=0;
                node.Instance.UpdateState(EnumNodeStatus.None);
            }
        }
        

        /// <summary>
        /// Returns an empty list instead of null when no path exists. Entries are null for nodes
        /// without a live component, and a null start or end node throws.
        /// </summary>
        public static System.Collections.Generic.List<MapNode> FindPath(int chessGroup,MapNode nodeStart,MapNode nodeEnd,bool ignoreHidden=true)
        {
            var path=FindPath(chessGroup,nodeStart.NodeID,nodeEnd.NodeID,ignoreHidden);
            var list=new System.Collections.Generic.List<MapNode>();
            if(path!=null)
            {
                foreach(var item in path)
                {
                    list.Add(NodeByKey(item));
                }
            }
            return list;
        }

        public static System.Collections.Generic.List<MapNode> FindPathAcrossBlock(int chessGroup,MapNode nodeStart,MapNode nodeEnd,bool ignoreHidden=true)
        {
            var path=FindPathAcrossBlock(chessGroup,nodeStart.NodeID,nodeEnd.NodeID,ignoreHidden);
            var list=new System.Collections.Generic.List<MapNode>();
            if(path!=null)
            {
                foreach(var item in path)
                {
                    list.Add(NodeByKey(item));
                }
            }
            return list;
        }

        /// <summary>
        /// Splits a path into runs of consecutive nodes that share a block. For blocks [X,X,Y,Y,X]
        /// the cut indices are 2, 4 and the final 5, giving [[0,1],[2,3],[4]]. A null or empty path
        /// gives an empty list.
        /// </summary>
        public static System.Collections.Generic.List<System.Collections.Generic.List<MapNode>> DividePathByBlock(System.Collections.Generic.List<MapNode> path)
        {
            if(_intBuffer==null)
            {
                _intBuffer=new System.Collections.Generic.List<int>();
            }
            _intBuffer.Clear();
            var listOut=new System.Collections.Generic.List<System.Collections.Generic.List<MapNode>>();
            if(path!=null&&path.Count>0)
            {
                MapNode node=path[0];
                MapNode lastNode=node;
                // Index 0 compares the first node with itself, so no empty run is created at the
                // start.
                for(int i=0;i<path.Count;i+=1)
                {
                    node=path[i];
                    if(lastNode.NodeBlock!=node.NodeBlock)
                    {
                        _intBuffer.Add(i);
                    }
                    lastNode=node;
                }
                _intBuffer.Add(path.Count);
                int nextIndex=0;
                for(int i=0;i<_intBuffer.Count;i+=1)
                {
                    int cut=_intBuffer[i];
                    System.Collections.Generic.List<MapNode> list=new System.Collections.Generic.List<MapNode>();
                    while(nextIndex<cut)
                    {
                        list.Add(path[nextIndex++]);
                    }
                    listOut.Add(list);
                }
            }
            return listOut;
        }

        /// <summary>
        /// Breadth-first search from nStart for the closest other node that passes
        /// IsNodeSafe(0,true). Nodes in customBlockNodes are not expanded, and a safe one among
        /// them is kept only as a fallback for when no other safe node is found. If nStart itself
        /// is in that list, nothing is expanded and the result is null. Locks and reveal state are
        /// not checked.
        /// </summary>
        public static MapNode GetNearestSafeNode(int chessTeam,MapNode nStart,params MapNode[] customBlockNodes)
        {
            var instance=shared;
            if(instance==null)
            {
                return null;
            }
            if(instance._dictNodes==null)
            {
                return null;
            }
            var t_item=NodeItemByKey(nStart.NodeID);
            if(t_item==null)
            {
                return null;
            }
            MapNode backupNode=null;
            foreach(var node in instance._dictNodes.Dict.Values)
            {
                node._CurrentCost=int.MaxValue;
                node._NodeSrc=null;
                node._VisitStat=0;
            }
            var nodeList=new System.Collections.Generic.List<MapNode>(customBlockNodes);

            t_item._CurrentCost=0;
            t_item._VisitStat=1;
            if(_SearchQueue==null)
            {
                _SearchQueue=new System.Collections.Generic.Queue<ItemMapNode>();
            }
            if(_tempNodeList==null)
            {
                _tempNodeList=new System.Collections.Generic.List<ItemMapNode>();
            }
            _SearchQueue.Clear();
            _SearchQueue.Enqueue(t_item);

            while(_SearchQueue.Count>0)
            {
                var node=_SearchQueue.Dequeue();    

                //find nearest safe node
                if(node.Instance.IsNodeSafe(0,true)&&node!=t_item)
                {
                    if(nodeList.Contains(node.Instance))
                    {
                        if(backupNode==null)
                        {
                            backupNode=node.Instance;
                        }
                    }
                    else // must not remain in battle node
                    {
                        return node.Instance;
                    }
                }
                node._VisitStat=2;
                // The opposite node is always merged here, unlike FindPathInternal where that
                // needs crossBlock. Because it is marked expanded, the opposite node itself is
                // never tested for safety.
                ItemMapNode opItem=NodeItemByKey(node.NodeOpposite);
                if(opItem!=null)
                {
                    opItem._VisitStat=2;
                }

                if(!nodeList.Contains(node.Instance))
                {
                    _tempNodeList.Clear();
                    _tempNodeList.Add(NodeItemByKey(node.Instance.KeyNodeN));
                    _tempNodeList.Add(NodeItemByKey(node.Instance.KeyNodeE));
                    _tempNodeList.Add(NodeItemByKey(node.Instance.KeyNodeS));
                    _tempNodeList.Add(NodeItemByKey(node.Instance.KeyNodeW));
                    if(opItem!=null)
                    {
                        _tempNodeList.Add(NodeItemByKey(opItem.Instance.KeyNodeN));
                        _tempNodeList.Add(NodeItemByKey(opItem.Instance.KeyNodeE));
                        _tempNodeList.Add(NodeItemByKey(opItem.Instance.KeyNodeS));
                        _tempNodeList.Add(NodeItemByKey(opItem.Instance.KeyNodeW));
                    }
                    foreach(var child in _tempNodeList)
                    {                    
                        if(child!=null&&child._VisitStat<=0)
                        {
                            child._NodeSrc=node;
                            child._VisitStat=1;
                            _SearchQueue.Enqueue(child);
                        }
                    }
                }
            }

            return backupNode;
        }

        public static PreDefinedTroopList GenerateTroopListFromSaveSlot()
        {
            if(Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot?.ListHeroes!=null)
            {
                PreDefinedTroopList obj=ScriptableObject.CreateInstance<PreDefinedTroopList>();
            }
            return null;
        }

        /// <summary>
        /// Refreshes markers on every node that has a live component, skipping items without one.
        /// </summary>
        public static void UpdateAllMarkers()
        {
            var instance=shared;
            if(instance==null)
            {
                return;
            }
            if(instance._dictNodes==null)
            {
                return;
            }

            foreach(var item in instance._dictNodes.Dict.Values)
            {
                if(item.Instance!=null)
                {
                    item.Instance.UpdateMarker();
                }
            }
        }

        /// <summary>
        /// The battle outcome is the last entry of the save slot's BattleStatistic. When that list
        /// is null, the result counts as a win.
        /// </summary>
        public static void ApplyBattleEventResult()
        {
            bool win=true;
            if(Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.BattleStatistic!=null)
            {
                win=Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.BattleStatistic[Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.BattleStatistic.Count-1];
            }
            Share<MessageCenter>.shared.SendMessage("WM.NODEMAP.BATTLE.RESULT",win);
        }

        /// <summary>
        /// Every live node and chess piece is told the event result before the end message is
        /// broadcast. The pieces are walked over a copy, so handlers can add or remove pieces
        /// during the loop.
        /// </summary>
        public static void ApplyEventResult(string eventKey,bool complete)
        {
            foreach(var node in shared._dictNodes.Dict.Values)
            {
                    node.Instance?.OnApplyEventResult(eventKey,complete);
            }
            {
                foreach(var chess in new System.Collections.Generic.List<ItemMapChesspiece>(shared._dictChessPieces.Dict.Values))
                {
                    chess.Instance?.OnApplyEventResult(eventKey,complete);
                }
            }
            Share<MessageCenter>.shared.SendMessage("WM.NODEMAP.EVENT.END",eventKey,complete);
        }

        /// <summary>
        /// Keeps _ListActiveConditon as a set of the true condition keys, then rechecks win and
        /// loss after each change.
        /// </summary>
        public static void UpdateCondition(MapNodeEventCondition condition)
        {
            var instance=shared;
            if(instance==null)
            {
                return ;
            }
            if(instance._ListActiveConditon==null)
            {
                instance._ListActiveConditon=new System.Collections.Generic.List<string>();
            }
            if(condition.ConditionValue)
            {
                if(!instance._ListActiveConditon.Contains(condition.ConditionKey))
                {
                    instance._ListActiveConditon.Add(condition.ConditionKey);
                }
            }
            else
            {
                instance._ListActiveConditon.Remove(condition.ConditionKey);
            }
            CheckWinLost();
        }

        /// <summary>
        /// A team wins as soon as any one of its win conditions is satisfied. The first winning
        /// team found sends the game result and stops the check, so loss conditions are only
        /// examined when nobody has won, and they are only logged. Which team is found first
        /// depends on dictionary enumeration order.
        /// </summary>
        public static void CheckWinLost()
        {
            var instance=shared;
            if(instance==null)
            {
                return;
            }
            var winList=instance._dictWinConditions;
            var lostList=instance._dictLostConditions;
            if(winList!=null)
            {
                foreach(var item in winList.Dict)
                {
                    bool win=false;
                    foreach(var i in item.Value.TargetList)
                    {
                        if(i.Satisfied())
                        {
                            win=true;
                            break;
                        }
                    }
                    if(win)
                    {
                        Debug.LogError($"Team {item.Key} Wins!!!!");

                        Share<MessageCenter>.shared.SendMessage("WM.NODEMAP.GAME.RESULT",true);
                        return;
                    }
                }
            }
            if(lostList!=null)
            {
                foreach(var item in lostList.Dict)
                {
                    bool win=false;
                    foreach(var i in item.Value.TargetList)
                    {
                        if(i.Satisfied())
                        {
                            win=true;
                            break;
                        }
                    }
                    if(win)
                    {
                        Debug.LogError($"Team {item.Key} Loses!!!!");
                    }
                }
            }            
        }

        /// <summary>
        /// Returns false when there is no manager, no condition list, or the key is not active.
        /// </summary>
        public static bool GetCondition(string key)
        {
            var instance=shared;
            if(instance==null)
            {
                return false;
            }
            if(instance._ListActiveConditon==null)
            {
                return false;
            }
            return instance._ListActiveConditon.Contains(key);
        }

        /// <summary>
        /// val is set to an empty string before returning false when there is no manager or no
        /// variable dictionary.
        /// </summary>
        public static bool GetCustomString(string key,out string val)
        {
            val="";
            var instance=shared;
            if(instance==null)
            {
                return false;
            }
            if(instance._dictVariables==null)
            {
                return false;
            }
            return instance._dictVariables.Dict.TryGetValue(key,out val);
        }

        /// <summary>
        /// Inserts the value or overwrites it. The dictionary is created on first use.
        /// </summary>
        public static void SetCustomString(string key,string val)
        {
            var instance=shared;
            if(instance==null)
            {
                return;
            }
            if(instance._dictVariables==null)
            {
                instance._dictVariables=new SerializationDictionary<string, string>();
            }
            var dict=instance._dictVariables.Dict;
            if(dict.ContainsKey(key))
            {
                dict[key]=val;
            }
            else
            {
                dict.Add(key,val);
            }
        }

        /// <summary>
        /// Returns an empty list while the turn queue is empty, whatever pieces exist.
        /// Register(MapChesspiece) relies on this. An entry is null when its item has no live
        /// component.
        /// </summary>
        public static System.Collections.Generic.List<MapChesspiece> GetActiveChesspiece(int team)
        {
            System.Collections.Generic.List<MapChesspiece> output=new System.Collections.Generic.List<MapChesspiece>();
            if(shared!=null&&shared.CurrentTeam!=null)
            {
                foreach(var item in shared._dictChessPieces.Dict.Values)
                {
                    if(item.ChessTeam==team)
                    {
                        output.Add(ChesspieceByKey(item.ChessID));
                    }
                }
            }
            return output;
        }

        /// <summary>
        /// Pieces of the team now acting. While the sentinel is in front, this asks for team -1.
        /// Without a manager, it falls back to team 0.
        /// </summary>
        public static System.Collections.Generic.List<MapChesspiece> GetActiveChesspiece()
        {
            int t_id=0;
            if(shared!=null)
            {
                t_id=shared.CurrentTeam.TeamID;
            }
            
            return GetActiveChesspiece(t_id);
        }

        /// <summary>
        /// Returns false if either node has no block, even when both have none.
        /// </summary>
        public static bool IsChessOnTheSameBlock(MapChesspiece p1,MapChesspiece p2)
        {
            MapNodeBlock block1=p1.CurrentNode.NodeBlock;
            MapNodeBlock block2=p2.CurrentNode.NodeBlock;
            if(block1==null||block2==null)
            {
                return false;
            }
            return block1==block2;
        }
        public static bool IsNodeOnTheSameBlock(MapNode n1,MapNode n2)
        {
            MapNodeBlock block1=n1.NodeBlock;
            MapNodeBlock block2=n2.NodeBlock;
            if(block1==null||block2==null)
            {
                return false;
            }
            return block1==block2;
        }

        /// <summary>
        /// Switches to Battle mode, pauses the acting team and records the items of the pieces in
        /// the battle. Only team 0 units count as player units, and their sum is written to the
        /// save slot. CurrentStatus stays Battle until something else resets it.
        /// </summary>
        public static void PrepareBattle(System.Collections.Generic.List<MapChesspiece> battleChess)
        {
            if(battleChess==null){return;}
            var instance=shared;
            if(instance==null){return;}
            CurrentStatus=EnumCampaignStatus.Battle;
            instance.CurrentTeam.Active=false;

            instance._CurrentBattlePiece=new System.Collections.Generic.List<ItemMapChesspiece>();
            instance._CurrentBattleNode="";
            int playerUnitCount=0;
            foreach(var piece in battleChess)
            {
                if(piece!=null)
                {
                    instance._CurrentBattlePiece.Add(piece._Item);
                    if(piece.ChessTeam==0)
                    {
                        playerUnitCount+=piece.ChessUnits;
                    }
                }
            }

            Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.UnitCount=playerUnitCount;
        }

        /// <summary>
        /// Returns 0 when no manager exists.
        /// </summary>
        public static int GetCurrentRound()
        {
            if(shared==null)
            {
                return 0;
            }
            return shared.RoundCount;
        }

        /// <summary>
        /// IDs that do not resolve give null entries, which CoRevealNodes skips.
        /// </summary>
        public static AsyncProgress RevealNodes(System.Collections.Generic.List<string> nodeIDs)
        {
            System.Collections.Generic.List<MapNode> nodes=new System.Collections.Generic.List<MapNode>();
            if(nodeIDs!=null)
            {
                foreach(var str in nodeIDs)
                {
                    nodes.Add(NodeByKey(str));
                }
            }
            return RevealNodes(nodes);
        }

        /// <summary>
        /// The coroutine empties the list in place, and progress is computed from how much has been
        /// removed. With 4 nodes and 1 left, progress is (4-1)/4 = 0.75. A null or empty list
        /// reports progress 1 and done at once. The caller must not change the list while the
        /// reveal runs.
        /// </summary>
        public static AsyncProgress RevealNodes(System.Collections.Generic.List<MapNode> nodes)
        {
            Singleton<CoroutineUtil>.shared.StartCoroutine(CoRevealNodes(nodes),EnumLifeTime.LIFETIME_SCENE);
            int initialCount=0;
            if(nodes!=null)
            {
                initialCount=nodes.Count;
            }
            return new AsyncProgress(()=>{
                return initialCount==0?1f:((initialCount-nodes.Count)/(float)initialCount);
            },()=>{
                return nodes==null||nodes.Count<=0;
            });
        }

        /// <summary>
        /// Waits until the campaign is Idle, then holds Event status while it reveals the nodes one
        /// at a time, so overlapping reveals queue behind each other. Each node is removed only
        /// after its AsyncRevealNode finishes, or immediately when it returns null, and Idle is
        /// restored at the end.
        /// </summary>
        public static System.Collections.IEnumerator CoRevealNodes(System.Collections.Generic.List<MapNode> nodes)
        {
            while(CurrentStatus!=EnumCampaignStatus.Idle){yield return null;}
            CurrentStatus=EnumCampaignStatus.Event;
            while(nodes.Count>0)
            {
                var node=nodes[0];
                if(node==null)
                {
                    nodes.RemoveAt(0);
                    continue;
                }
                var i=node.AsyncRevealNode();
                if(i!=null)
                {
                    while(!i.IsDone)
                    {
                        yield return null;
                    }
                }
                nodes.RemoveAt(0);
            }
            CurrentStatus=EnumCampaignStatus.Idle;
        }
    }
}
