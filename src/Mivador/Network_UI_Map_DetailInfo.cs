/*
 * Fills a map details panel with the preview image, title, description and maximum player count
 * from a Network_MapInfo_Json. Passing null hides the panel instead. After the sprite is set,
 * UI_LevelDetailController.AutoFit adjusts the preview image.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Mivador.UI;

namespace Mivador
{
    /// <summary>
    /// 地圖詳情資料
    /// </summary>
    public class Network_UI_Map_DetailInfo : MonoBehaviour
    {            
        public Image MapPreview = null; //地圖概覽圖 
        public Text TextDescription = null; //文字描述
        public Text TextTitle = null; //標題
        public Text PlayerCount = null; //最大玩家數        
        public void UpdateUI(Network_MapInfo_Json info)
        {           
            // Null means no map: the panel is deactivated, and the fields keep whatever they
            // showed before.
            if (info == null)
            {
                gameObject.SetActive(false);                
                return;
            }
            gameObject.SetActive(true);                       
            MapPreview.sprite = info.SpriteMapPreview;
            TextTitle.text = info.LocalizedMapName;
            TextDescription.text = info.LocalizedMapDesc;
            PlayerCount.text = info.MaxPlayerCount.ToString();
            UI_LevelDetailController.AutoFit(MapPreview);
        }        
        private IEnumerator CoFit()
        {
            yield return null;
            UI_LevelDetailController.AutoFit(MapPreview);
        }            
    }
}
