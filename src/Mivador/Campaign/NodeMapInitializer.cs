using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Campaign
{
    /// <summary>
    /// Sets up the node map of the scene. At start it builds the map of CampaignID from the
    /// campaign's saved map (NodeCampaignMapSaveData) and starts the first round; a waiting
    /// MapNodeSaveDataLoader has it load a save slot instead, whose progress then replaces the
    /// campaign's. Back from a node's battle, it rebuilds the map as it was when the battle began
    /// and hands the battle's result to the event. Without saved map data the nodes placed in the
    /// scene are kept. The progress at the start of each new round of the player's team is kept in
    /// campaign save slot 0, the slot the load panel continues from.
    /// </summary>
    public class NodeMapInitializer : MonoBehaviour
    {
        [Header("战役ID")]
        public string CampaignID;

        [Header("预制体")]
        public GameObject PrefabNode;
        public GameObject PrefabBlock;
        public GameObject PrefabLink;
        public GameObject PrefabChesspiece;

        private bool _initialized;

        private void Awake()
        {
            Singleton<GameSaveMgr>.shared.CurrentGameMode = GameSaveMgr.GameMode.Campaign;
            Share<MessageCenter>.shared.Register(this);
        }

        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        private void Start()
        {
            // A loader may already have used this initializer when its scene loaded.
            if (_initialized)
            {
                return;
            }
            _initialized = true;
            var mgr = Share<MapNodeMgr>.shared;
            // A campaign started anew comes with a new save slot, which names no campaign yet.
            if (MapNodeMgr.CurrentStatus == EnumCampaignStatus.Battle && !string.IsNullOrEmpty(mgr._CurrentMapStatus)
                && !string.IsNullOrEmpty(Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.NodeMapCampaignID))
            {
                // The event that started the battle goes on from its result and resumes the round.
                BuildMap(mgr._CurrentMapStatus);
                mgr._CurrentMapStatus = null;
                MapNodeMgr.ApplyBattleEventResult();
                return;
            }
            if (InitMap(CampaignID))
            {
                StartRound();
            }
        }

        /// <summary>
        /// A new round of the player's team (with fresh action points) is kept; a resumed one is
        /// not, so starting the map again does not overwrite the slot before it is continued.
        /// </summary>
        [OnMessage("WM.NODEMAP.ROUND.START")]
        public void OnRoundStart(object w, object l)
        {
            if ((int)w != 0 || !(bool)l)
            {
                return;
            }
            var slot = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot;
            slot.Initialized = true;
            slot.NodeMapProgress = Share<MapNodeMgr>.shared.ExportProgressDataToString();
            Singleton<GameSaveMgr>.shared.Save(new GameSaveSlotInformation { SlotIndex = 0, Name = slot.NodeMapCampaignID }, slot);
        }

        /// <summary>
        /// The slot becomes the current save slot, and the map of its campaign is built with the
        /// slot's node map progress.
        /// </summary>
        public void LoadSaveSlot(int slotID)
        {
            _initialized = true;
            var slot = Singleton<GameSaveMgr>.shared.Load(GameSaveMgr.GameMode.Campaign, slotID);
            Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot = slot;
            InitMap(string.IsNullOrEmpty(slot.NodeMapCampaignID) ? CampaignID : slot.NodeMapCampaignID);
            if (!string.IsNullOrEmpty(slot.NodeMapProgress))
            {
                var mgr = Share<MapNodeMgr>.shared;
                RemoveInstances(new List<MapNodeMgr.ItemMapChesspiece>(mgr._dictChessPieces.Dict.Values), i => i.Instance);
                mgr.ImportProgressDataFromStr(slot.NodeMapProgress);
                InstantiateChesspieces(mgr);
                MapNodeMgr.UpdateAllMarkers();
            }
            StartRound();
        }

        /// <summary>
        /// Replaces the map with the campaign's saved one and makes its nodes, blocks, links and
        /// pieces. Returns false, changing nothing, when the campaign has no saved map.
        /// </summary>
        private bool InitMap(string campaignID)
        {
            if (string.IsNullOrEmpty(campaignID))
            {
                return false;
            }
            var strMapData = NodeCampaignMapSaveData.GetMapData(campaignID);
            if (string.IsNullOrEmpty(strMapData))
            {
                return false;
            }
            BuildMap(strMapData);
            // The manager keeps conditions across scenes; the campaign begins with none met.
            Share<MapNodeMgr>.shared._ListActiveConditon?.Clear();
            Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.NodeMapCampaignID = campaignID;
            return true;
        }

        private void BuildMap(string strMapData)
        {
            var mgr = Share<MapNodeMgr>.shared;
            // Disabling unregisters each object now, so its later destruction cannot remove the
            // imported record of the same ID.
            RemoveInstances(new List<MapNodeMgr.ItemMapChesspiece>(mgr._dictChessPieces.Dict.Values), i => i.Instance);
            RemoveInstances(new List<MapNodeMgr.ItemMapNode>(mgr._dictNodes.Dict.Values), i => i.Instance);
            RemoveInstances(new List<MapNodeMgr.ItemMapNodeBlock>(mgr._dictBlock.Dict.Values), i => i.Instance);
            if (mgr._listNodeLink != null)
            {
                RemoveInstances(new List<MapNodeMgr.ItemNodeLink>(mgr._listNodeLink), i => i.Instance);
            }

            mgr.ImportSaveDataFromStr(strMapData);
            foreach (var item in mgr._dictNodes.Dict.Values)
            {
                item.InstantiateNode(PrefabNode);
            }
            foreach (var item in mgr._dictBlock.Dict.Values)
            {
                item.InstantiateBlock(PrefabBlock);
            }
            if (PrefabLink != null)
            {
                MapNodeMgr.AutoGenerateLink(PrefabLink);
            }
            InstantiateChesspieces(mgr);
            MapNodeMgr.UpdateAllMarkers();
        }

        /// <summary>
        /// The pieces come from their records; they are already counted on their nodes, so they
        /// do not enter them again.
        /// </summary>
        private void InstantiateChesspieces(MapNodeMgr mgr)
        {
            foreach (var item in new List<MapNodeMgr.ItemMapChesspiece>(mgr._dictChessPieces.Dict.Values))
            {
                item.InstantiateChesspiece(PrefabChesspiece);
            }
        }

        private void StartRound()
        {
            MapNodeMgr.CurrentStatus = EnumCampaignStatus.Idle;
            Share<MapNodeMgr>.shared.ResumeRound();
        }

        private static void RemoveInstances<T>(List<T> items, System.Func<T, Component> instance)
        {
            foreach (var item in items)
            {
                var component = instance(item);
                if (component != null)
                {
                    component.gameObject.SetActive(false);
                    Destroy(component.gameObject);
                }
            }
        }
    }
}
