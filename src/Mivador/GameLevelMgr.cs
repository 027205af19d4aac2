/*
 * Singleton holding all campaigns and the current campaign's levels as a flat list. On first
 * instance it loads the loader prefab from Resources and hands its campaigns to LoadData.
 * Assigning CampaignID selects a campaign, falling back to the first one, and rebuilds the level
 * list. Index lookups return shared empty placeholders rather than null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Mivador
{
    /// <summary>
    /// 关卡数据集和关卡里的数据
    /// </summary>
    public class GameLevelMgr : Singleton<GameLevelMgr>
    {
        private GameLevelInformationLoader.CampaignClass _campaign = null;
        private string _campaignID = null;
        private List<GameLevelInformationLoader.CampaignClass> _listCampaigns = new List<GameLevelInformationLoader.CampaignClass>();
        private List<GameLevelInformation> _listLevels = new List<GameLevelInformation>();
        /// <summary>
        /// Returned by Campaign and LevelInfo when nothing is selected or an index is out of range;
        /// all callers share these instances.
        /// </summary>
        private GameLevelInformationLoader.CampaignClass _emptyCampaign = new GameLevelInformationLoader.CampaignClass();
        private GameLevelInformation _EmptyLevelInfo = new GameLevelInformation();

        private GameLevelMgr()
        {

        }

        protected override void InitDataAfterInstance()
        {
            var prefab = Resources.Load<GameObject>("Game/LevelInformation/LevelDataLoader");
            shared.LoadData(prefab.GetComponent<GameLevelInformationLoader>().ListCampaigns);
        }

        public void LoadData(List<GameLevelInformationLoader.CampaignClass> listCampaigns)
        {
            _listCampaigns.Clear();
            if (null != listCampaigns)
            {
                _listCampaigns.AddRange(listCampaigns);
            }


            // Reassigning rebuilds the level list against the new campaigns, keeping an earlier
            // selection or else using "Default".
            CampaignID = string.IsNullOrEmpty(_campaignID) ? "Default" : _campaignID;
        }

        public GameLevelInformationLoader.CampaignClass Campaign { 
            get {
                return (_campaign != null) ? _campaign : _emptyCampaign;
            }
            private set {
                _campaign = value;
            }
        }

        public string CampaignID { 
            get {
                return _campaignID;
            } 
            set {
                _listLevels.Clear();
                _campaignID = value;
                // Find gives null for an unknown ID, for example "Default" when no campaign has
                // it; the next step then takes the first campaign.
                _campaign = _listCampaigns.Find(e=>e.CampaignNameID == _campaignID);
                // With no campaigns, _campaign stays null and the level list stays empty.
                if (null != _listCampaigns && _listCampaigns.Count > 0)
                {
                    _campaign = (_campaign == null) ? _listCampaigns[0] : _campaign;
                    _listLevels.AddRange(_campaign.listLevels.Select(e=>e.LevelInfo));
                }
            } 
        }

        /// <summary>
        /// Returns true for any index outside the level list and for the last valid index,
        /// and false for every other valid index.
        /// </summary>
        public bool IsLastLevelOfCampaign(int levelIndex)
        {
            // Example with three levels: 2 returns true, 0 and 1 return false, and -1 and 3 return
            // true.
            if (levelIndex >= 0 && levelIndex < _listLevels.Count)
            {
                return levelIndex == _listLevels.Count - 1;
            }
            return true;
        }

        public GameLevelInformation LevelInfo(int levelIndex) { 
            if (levelIndex >= 0 && levelIndex < _listLevels.Count)
            {
                return _listLevels[levelIndex];
            }
            return _EmptyLevelInfo;
        }
    }
}
