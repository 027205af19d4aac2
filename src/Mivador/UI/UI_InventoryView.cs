/*
 * Inventory panel that holds the item prefab and the item root, and passes itself to
 * MVCConnector.InstantiateMVC on Awake.
 */
using UnityEngine;
using UnityEngine.UI;

using TMPro;


namespace Mivador.UI
{
    /// <summary>
    /// 英雄库存的view控件容器
    /// </summary>
    public class UI_InventoryView : PanelBaseView
    {
        public GameObject PrefabItem;
        public Transform RootInventory;

        private void Awake()
        {
            //实例化新的MVC
            MVCConnector.InstantiateMVC(this);

        }
    }
}
