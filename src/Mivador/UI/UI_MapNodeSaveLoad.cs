/*
 * Decides whether a campaign save can be resumed from the node map, and creates the loader for a
 * chosen slot. Each time the component is enabled, it reloads the information for the first 10
 * campaign slots. The load button is made interactable only when CheckSlotValid(0) passes.
 * GenerateLoader creates a new scene object that carries a MapNodeSaveDataLoader with the given
 * slot id.
 */
using Mivador.Campaign;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapNodeSaveLoad : MonoBehaviour
    {
        public NodeMapInitializer Initializer;
        public Button BtnLoadPanel;

        /// <summary>
        /// Filled by LoadSlotInfo; while it is null, both validity checks return false.
        /// </summary>
        List<GameSaveSlotInformation> ListAllSlotInformation;

        private void OnEnable()
        {
            Init();
        }

        public void Init()
        {
            LoadSlotInfo();
            if (BtnLoadPanel != null)
            {
                BtnLoadPanel.interactable = CheckSlotValid(0);
            }
        }
       
        public void LoadSlotInfo()
        {
            ListAllSlotInformation = Singleton<GameSaveMgr>.shared.LoadAllSlotsInformation(GameSaveMgr.GameMode.Campaign, 10);
        }

        public void GenerateLoader(int slotID)
        {
            GameObject obj = new GameObject("NodeMap_Loader");
            MapNodeSaveDataLoader loader = obj.AddComponent<MapNodeSaveDataLoader>();
            loader.SaveSlotID = slotID;
        }

        /// <summary>
        /// True if any cached slot is non-empty; it only inspects the cached information and loads
        /// no save.
        /// </summary>
        public bool CheckSlotValid()
        {
            if (ListAllSlotInformation != null)
            {
                foreach (var slot in ListAllSlotInformation)
                {
                    if (!slot.IsEmpty())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Checks in order and returns false at the first failure: the index is within the cached
        /// list, the slot information is non-empty, the loaded save is initialized, a campaign id
        /// is present, and the progress JSON parses to an object.
        /// </summary>
        public bool CheckSlotValid(int slotID)
        {
            if (ListAllSlotInformation != null && ListAllSlotInformation.Count > slotID)
            {
                var slotInfo = ListAllSlotInformation[slotID];
                if (slotInfo.IsEmpty())
                {
                    return false;
                }
                GameSaveSlot saveslot = Singleton<GameSaveMgr>.shared.Load(GameSaveMgr.GameMode.Campaign, 0);
                if (!saveslot.Initialized)
                {
                    return false;
                }
                if (string.IsNullOrEmpty(saveslot.NodeMapCampaignID))
                {
                    return false;
                }
                if (JsonUtility.FromJson<MapNodeMgr.NodeMapProgressSaveData>(saveslot.NodeMapProgress) == null)
                {
                    return false;
                }
                
                return true;
            }
            return false;
        }
    }
}
