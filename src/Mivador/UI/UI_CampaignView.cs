/*
 * Holds the widgets and prefabs of the level selection screen, which UI_CampaignController reads
 * through its [MVCMember] _view field. Awake passes this view to MVCConnector.InstantiateMVC.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Mivador.UI
{
    /// <summary>
    /// 关卡选择界面的View控件容器
    /// </summary>
    public class UI_CampaignView : MonoBehaviour
    {
        public Text TxtCampaignTitle;//关卡标题
        public Text TxtCampaignDescription;//关卡描述

        public Image ImgCampaignThumbnail;//关卡缩略图

        public RectTransform RootListEnemy;//敌方单位列表根节点
        public RectTransform RootListBonus;//奖励列表根节点

        public Button BtnBattle;//战斗按钮
        public Button BtnEscape;//从战斗中撤退（招募阶段）
        /// <summary>
        /// These two are instantiated for the coin and dog tag rewards, ahead of the level's own
        /// bonus icons.
        /// </summary>
        public GameObject PrefabCoinsBonus;
        public GameObject PrefabDogTagsBonus;


        public UI_PanelBackground bg;
        private void Awake()
        {


            //实例化新的MVC
            MVCConnector.InstantiateMVC(this);

        }


    }
}
