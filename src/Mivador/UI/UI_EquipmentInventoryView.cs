/*
 * Holds the inspector references the inventory model reads: layout direction, item prefab, filter
 * toggles, list panel transforms, grid layout, toggle group, navigation and take on/off buttons.
 * Awake passes itself to MVCConnector to create the binding.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI {
    public class UI_EquipmentInventoryView : PanelBaseView {
        public bool EnableDebugging = false;

        public enum InventoryLayoutType { Horizontal, Vertical };
        public InventoryLayoutType LayoutType = InventoryLayoutType.Horizontal;

        public GameObject InventoryItemPrefab;

        [Header("UI组件")]
        public Toggle ToggleAll;
        public Toggle ToggleWeapon, ToggleHelmet, ToggleBodyArmor, ToggleMount, ToggleAccessory, ToggleSiegeWeapon;
        
        /// <summary>
        /// Number of slots the list is padded to, also used as the visible window when scrolling.
        /// </summary>
        public int MaxCountOnListPanel;

        public Transform t_InventoryListPanel;
        public RectTransform rect_InventoryListPanel;
        public GridLayoutGroup LayoutGroupInventoryList;
        public ToggleGroup ToggleGroupInventoryList;

        public Button BtnPrevious, BtnNext;
        public Button BtnTakeOn, BtnTakOff;

        #region LifeCircle
        private void Awake() {
            MVCConnector.InstantiateMVC(this, null, null);
        }
        #endregion
    }
}
