/*
 * A market shop cell that binds one IMarketGoods, shows its icon, price, remaining count and stock
 * level, and turns its purchase status into the button's interactable state, the price colour and
 * a set of indicator objects. Init stores the goods and calls UpdateValid, which asks the goods
 * and the controller's market about the controller's current troop and caches the result in
 * _ItemStatus. UpdateBudget then adds a budget check on top of that cached status, so UpdateValid
 * must run before it. Both routes end in UpdateButtonAppearance, and a click passes the whole cell
 * to the controller's Purchase.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Rewired;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using PhotonHashtable = System.Collections.Hashtable;

namespace Mivador.UI
{
    public class UI_IngameMarketGoodsItem : MonoBehaviour
    {
        public UI_InGameMarketController Controller;
        public Button BtnPurchase;
        public IMarketGoods Item;
        public Image ImgItemIcon;
        public Text TxtItemPrice;
        public Text TxtRemainCount;
        public ShowAbilityTipsOnHover Tips;

        public List<ItemStatusIndicator> ListIndicator;

        [SerializeField]
        private LORVIRA.UI.UI_UpgradeLevelView stockView;

        [System.Serializable]
        public class ItemStatusIndicator
        {
            public EnumGoodsValidStatus Status;
            public GameObject Target;
        }

        /// <summary>
        /// Captured from the price text's colour in Awake, so a VALID status can restore the colour
        /// set up in the scene.
        /// </summary>
        private Color ColorPriceNormal;
        public Color ColorPriceInvalid = Color.red;
        public Color ColorPriceInvalidOther = Color.gray;

        protected void Awake()
        {
            if (BtnPurchase != null)
            {
                // Clearing first keeps Purchase from being registered more than once on the
                // button.
                BtnPurchase.onClick.RemoveAllListeners();
                BtnPurchase.onClick.AddListener(Purchase);
            }
            if (TxtItemPrice != null)
            {
                ColorPriceNormal = TxtItemPrice.color;
            }
        }

        public virtual void Init(IMarketGoods item)
        {
            Item = item;
            if (Item == null)
            {
                return;
            }
            if (ImgItemIcon != null)
            {
                ImgItemIcon.sprite = Item.GoodsIcon;
            }

            UpdateValid();
        }

        protected EnumGoodsValidStatus _ItemStatus;

        public virtual bool UpdateValid()
        {
            // A missing item counts as OTHER, so the rest of the refresh still runs with no
            // goods bound.
            EnumGoodsValidStatus stat = Item?.CheckValid(Controller.CurrentTroop) ?? EnumGoodsValidStatus.OTHER;
            // Only this flag drives the button and the return value; the status adjusted below
            // affects only the cached and displayed state.
            bool valid = stat == EnumGoodsValidStatus.VALID;

            int remain = Controller.Market.GetRemainCount(Controller.CurrentTroop, Item);

            // Goods that pass CheckValid but have zero left are shown as REMAIN_EMPTY, while the
            // button and the returned flag still follow CheckValid.
            if (remain == 0 && valid)
            {
                stat = EnumGoodsValidStatus.REMAIN_EMPTY;
            }

            if (TxtRemainCount != null)
            {
                // A negative remaining count blanks the label instead of printing a number.
                if (remain >= 0)
                {
                    TxtRemainCount.text = remain.ToString();
                }
                else
                {
                    TxtRemainCount.text = "";
                }
            }
            if (TxtItemPrice != null && Item != null)
            {
                TxtItemPrice.text = Item.GetPrice(Controller.CurrentTroop).ToString();
            }

            // Cached so that UpdateBudget and the indicator check can reuse this status without
            // asking the market again.
            _ItemStatus = stat;
            if (BtnPurchase != null)
            {
                BtnPurchase.interactable = valid;
            }
            UpdateButtonAppearance(stat);
            return valid;
        }

        public virtual bool UpdateBudget(int budget)
        {
            if (Item == null)
            {
                return false;
            }
            bool valid = false;
            if (Item != null)
            {
                // Example: a price of 120 against a budget of 100 makes valid false, so
                // BUDGET_INSUFFICIENT is OR-ed into the cached status and the price turns red.
                valid = (Item.GetPrice(Controller.CurrentTroop) <= budget);
            }

            EnumGoodsValidStatus stat = _ItemStatus;
            if (!valid)
            {
                stat |= EnumGoodsValidStatus.BUDGET_INSUFFICIENT;
            }

            if (BtnPurchase != null)
            {
                // The button stays enabled only while the combined status still equals VALID, so
                // an earlier failure or a shortfall in budget disables it.
                BtnPurchase.interactable = stat == EnumGoodsValidStatus.VALID;
            }
            UpdateButtonAppearance(stat);

            return valid;
        }

        public virtual void UpdateButtonAppearance(EnumGoodsValidStatus status)
        {
            foreach (var indicator in ListIndicator)
            {
                // An indicator shows when its flags overlap the given status, or when it exactly
                // equals the cached status, which also covers a status whose bitwise test gives
                // zero.
                indicator.Target.SetActive((indicator.Status & status) > 0 || indicator.Status == _ItemStatus);
            }

            if (TxtItemPrice != null)
            {
                if (status == EnumGoodsValidStatus.VALID)
                {
                    TxtItemPrice.color = ColorPriceNormal;
                }
                else if ((status & EnumGoodsValidStatus.BUDGET_INSUFFICIENT) > 0)
                {
                    TxtItemPrice.color = ColorPriceInvalid;
                }
                else
                {
                    TxtItemPrice.color = ColorPriceInvalidOther;
                }
            }

            if (Tips != null && Item != null)
            {
                Tips.Refresh(Item.Title, Item.Description);
            }
        }

        public void UpdateStock()
        {
            // A cell with no stock view skips stock display entirely.
            if (!stockView)
            {
                return;
            }

            if (Item == null)
            {
                stockView.Hide();
                return;
            }

            stockView.Setup(Item.OwnCount, Item.MaxCount);
        }

        public void ShowUpgradeSfx()
        {
            if (stockView && Item != null)
            {
                // Example: with OwnCount 3 the view flashes and shows from level 2, the level held
                // before the latest purchase.
                int fromLevel = Item.OwnCount - 1;
                stockView.Flash(fromLevel);
                stockView.Show(fromLevel);
            }
        }

        public void Purchase()
        {
            if (Controller != null)
            {
                Controller.Purchase(this);

                // set the root object as selected
                EventSystem.current.SetSelectedGameObject(Controller.gameObject);
            }
        }
    }
}
