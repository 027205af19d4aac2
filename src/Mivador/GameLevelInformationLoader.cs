/*
 * Editor-authored campaign data. The loader component lists campaigns, each with an ID, a title
 * and a list of level assets, and each asset wraps one level record with scene, description,
 * thumbnail, icon lists and rewards. GameLevelMgr reads ListCampaigns from a prefab holding this
 * component.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class GameLevelInformationLoader : MonoBehaviour
    {
        [Serializable]
        public class CampaignClass
        {
            /// <summary>
            /// Matched exactly by GameLevelMgr when CampaignID is set.
            /// </summary>
            public string CampaignNameID;
            public string CampaignNameTitle;
            /// <summary>
            /// Every entry must be non-null, because GameLevelMgr reads LevelInfo from each one.
            /// </summary>
            public List<GameLevelInformationScriptableObject> listLevels;
        }
        public List<CampaignClass> ListCampaigns;
    }

    public class GameLevelInformationScriptableObject : ScriptableObject
    {
        public GameLevelInformation LevelInfo;
    }

    [Serializable]
    public class GameLevelInformation 
    {
        [Header("关卡标题名称")]
        public string Tile;

        [Header("关卡场景名称")]
        public string SceneName;

        [Header("关卡描述")]
        [TextArea(5, 10)]
        public string TaskDescription;

        [Header("关卡缩略图")]
        public Texture2D CampaignThumbnail;

        [Header("敌人列表")]
        public List<GameObject> ListEnemyIcons;

        [Header("额外战利品列表（除去 经验 金币 老兵点数外的奖励）")]
        public List<GameObject> ListBonusIcons;

        [Header("经验奖励")]
        public int Experiences;

        [Header("金币奖励")]
        public int Coins;


        [Header("老兵点数奖励")]
        public int DogTags;
    }
}
