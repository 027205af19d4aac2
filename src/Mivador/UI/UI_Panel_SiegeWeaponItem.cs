/*
 * Provides a pooled row for one siege weapon in the market or stash list. The controller fills its
 * name, count text and tip strings, and hovering shows a tooltip with the tip title and content.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using Mivador.Unit;

namespace Mivador.UI
{
    using UI = UnityEngine.UI;

    public class UI_Panel_SiegeWeaponItem : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        public UI.Image Img;
        public UI.Text TxtSiegeWeaponCount;
        public GameObject IconCoin;
        /// <summary>
        /// Set by the controller to the weapon's inventory count for market rows; RefreshUI
        /// compares it with the slot's coins.
        /// </summary>
        [NonSerialized] public int cost;
        public UI.HorizontalLayoutGroup HLayoutGroup;

        [HideInInspector] public string SiegeWeaponName;
        [HideInInspector] public TroopAbilityBase.TroopAbilityTypeEnum AbilityType;

        private bool _IsMarketPlace;
        public bool IsMarketPlace { 
            get => _IsMarketPlace; 
            set => _IsMarketPlace = value; 
        }
        [NonSerialized]
        public AbilitySaveData Data;

        [NonSerialized]
        public TroopAbilityBase Ta;
        [NonSerialized]
        public string AbilityTipContent = "type tip here";
        [NonSerialized]
        public string AbilityTipTitle = "type tip here";

        private TipsCommonView _lastTip;
        public void OnPointerEnter(PointerEventData eventData)
        {
            // The tip object is fetched from TipsMgr once and then cached; a null result shows
            // nothing, and the next hover tries again.
            if (_lastTip == null)
            {
                GameObject tipObj = TipsMgr.current.Tip("Default");
                if (tipObj == null)
                {
                    return;
                }
                _lastTip = tipObj.GetComponent<TipsCommonView>();
            }

            // Stamps this item as the owner, so OnPointerExit hides the tip only while this item
            // still owns it.
            _lastTip.OwnerInstanceID = gameObject.GetInstanceID();
            _lastTip.SetPivot(0.5f, 0f);
            // The lift above the item scales with screen height against 1080: it is 28 units at
            // 1080 pixels high and 56 at 2160.
            _lastTip.transform.position = transform.position + Vector3.up * 28 * Screen.height / 1080;
            _lastTip.Show(AbilityTipTitle, AbilityTipContent,_lastTip.transform.position);
        }

        public void RefreshUI(GameSaveSlot slot)
        {
            if (IsMarketPlace)
            {
                // Only market rows are coloured: white when the slot has at least cost coins, red
                // otherwise.
                if (slot.Coins >= cost)
                {
                    TxtSiegeWeaponCount.color = Color.white;
                }
                else
                {
                    TxtSiegeWeaponCount.color = Color.red;
                }
            }
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            if (_lastTip != null && _lastTip.OwnerInstanceID == gameObject.GetInstanceID())
            {
                _lastTip.gameObject.SetActive(false);
            }
        }
    }
}
