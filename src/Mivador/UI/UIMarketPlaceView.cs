/*
 * Holds the market panel's scene references: both list roots, the Buy and Sell buttons, the coin
 * text and the tile prefab. It hands itself to MVCConnector in Awake and closes on Escape. After
 * closing, it asks an enclosing UI_Scene_HeroConfigure to refresh.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UIMarketPlaceView : PanelBaseView
    {
        public Transform RootMarketPlace;
        public Transform RootInventory;

        public Button BtnBuy;
        public Button BtnSell;

        public Text TxtCoins;

        public GameObject PrefabItem;

        void Awake()
        {
            MVCConnector.InstantiateMVC(view: this);
        }

        public override void ClosePanel(bool effect_world_canvas = true)
        {
            base.ClosePanel(effect_world_canvas);
            GetComponentInParent<UI_Scene_HeroConfigure>()?.UpdateUI();
        }

        void LateUpdate()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                ClosePanel(true);
            }
        }
    }
}
