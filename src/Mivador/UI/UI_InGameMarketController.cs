/*
 * Runs an in-game shop panel. Assigning Market calls Init, which shows the market's icon and grows
 * the item pool to the goods count. Init then binds each item to a good, refreshes stock and
 * budget, and sends "UI.InGameMarket.Hide" false; a null market sends true instead. Purchase buys
 * the item for CurrentTroop, refreshes every item and the budget, and blocks new purchases for 0.2
 * s with Busy and a raycast-blocking cover. Update also refreshes the budget at a fixed frame
 * interval.
 */
using Mivador;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Mivador.UI;
public class UI_InGameMarketController : MonoBehaviour
{
    public GameObject PrefabGoodsItem;

    public Transform TransItemContainer;

    public List<UI_IngameMarketGoodsItem> ListItems;

    /// <summary>
    /// The counter must exceed this value, so 60 refreshes the budget every 61 frames.
    /// </summary>
    public int UpdateFrameInterval = 60;

    private int updateCountdown;
    [SerializeField]
    private Text coins;
    [SerializeField]
    private Image icon;
    [SerializeField]
    private Sprite defaultIcon;

    private IInGameMarket _currentMarket;

    private Mivador.Unit.Troop _CurrentTroop;

    [SerializeField]
    private Image cover;

    private float nextPurchaseTime;

    public RectTransform Rect { get; private set; }

    public IInGameMarket Market
    {
        get
        {
            return _currentMarket;
        }
        set
        {
            _currentMarket = value;
            Init();
        }
    }

    public Mivador.Unit.Troop CurrentTroop
    {
        get
        {
            if (_CurrentTroop != null)
            {
                return _CurrentTroop;
            }
            return null;
        }
        set
        {
            _CurrentTroop = value;
        }
    }

    /// <summary>
    /// True for 0.2 s after a successful purchase.
    /// </summary>
    public bool Busy => Time.time < nextPurchaseTime;

    private void Awake()
    {
        ScrollRect scrollRect = GetComponentInChildren<ScrollRect>();
        if ((bool)scrollRect)
        {
            scrollRect.elasticity = 0.03f;
            scrollRect.scrollSensitivity = 30f;
        }
    }

    public void Init()
    {
        if (_currentMarket == null)
        {
            Share<MessageCenter>.shared.SendMessage("UI.InGameMarket.Hide", true);
            return;
        }
        // Falls back to defaultIcon when the market has no icon.
        icon.sprite = ((bool)_currentMarket.Icon ? _currentMarket.Icon : defaultIcon);
        icon.SetNativeSize();
        if (!Rect)
        {
            Rect = GetComponent<RectTransform>();
        }
        // Adds pointer detection once, aimed at the parent canvas's raycaster.
        if (!GetComponent<UI_CanvasPointingDetect>())
        {
            gameObject.AddComponent<UI_CanvasPointingDetect>().TargetCaster = GetComponentInParent<GraphicRaycaster>();
        }
        // One tips instance, found even while inactive, is shared by every goods item.
        TroopAbilityTipsInstance tipsInstance = transform.parent.GetComponentInChildren<TroopAbilityTipsInstance>(includeInactive: true);
        List<IMarketGoods> goodsList = Market.GetGoodsList();
        while (ListItems.Count < goodsList.Count)
        {
            GameObject itemObject = UnityEngine.Object.Instantiate(PrefabGoodsItem, TransItemContainer);
            if (!itemObject.activeSelf)
            {
                itemObject.SetActive(value: true);
            }
            UI_IngameMarketGoodsItem goodsItem = itemObject.GetComponent<UI_IngameMarketGoodsItem>();
            if (goodsItem != null)
            {
                goodsItem.Controller = this;
                goodsItem.Tips.TipsInstance = tipsInstance;
                ListItems.Add(goodsItem);
            }
        }
        // A non-empty scene name means the template lives in the scene, so it is hidden to keep it
        // out of the list.
        if (!string.IsNullOrEmpty(PrefabGoodsItem.scene.name))
        {
            PrefabGoodsItem.SetActive(value: false);
        }
        for (int i = 0; i < ListItems.Count; i++)
        {
            // Items beyond the goods count are hidden and bound to null.
            bool used = i < goodsList.Count;
            UI_IngameMarketGoodsItem goodsItem = ListItems[i];
            goodsItem.gameObject.SetActive(used);
            if (used)
            {
                goodsItem.Init(goodsList[i]);
            }
            else
            {
                goodsItem.Init(null);
            }
            goodsItem.UpdateStock();
        }
        UpdateBudget();
        // Gives the panel focus in the event system.
        EventSystem.current.SetSelectedGameObject(base.gameObject);
        Share<MessageCenter>.shared.SendMessage("UI.InGameMarket.Hide", false);
    }

    public void UpdateBudget()
    {
        UpdateCoins();
        if (Market != null)
        {
            int budget = Market.GetBudget();
            foreach (UI_IngameMarketGoodsItem listItem in ListItems)
            {
                listItem.UpdateBudget(budget);
            }
        }
    }

    public void Purchase(UI_IngameMarketGoodsItem item)
    {
        // Busy is checked before Market.Purchase, so no purchase is attempted during the cooldown.
        if (!(Market == null) && !Busy && Market.Purchase(CurrentTroop, item.Item))
        {
            item.ShowUpgradeSfx();
            foreach (UI_IngameMarketGoodsItem listItem in ListItems)
            {
                listItem.UpdateValid();
            }
            UpdateBudget();
            if ((bool)cover)
            {
                cover.raycastTarget = true;
            }
            nextPurchaseTime = Time.time + 0.2f;
            // Called by name, so renaming EnableCanvasGroup stops the cover from ever being
            // lifted.
            Invoke("EnableCanvasGroup", 0.2f);
        }
    }

    private void EnableCanvasGroup()
    {
        if ((bool)cover)
        {
            cover.raycastTarget = false;
        }
    }

    private void UpdateCoins()
    {
        if ((bool)coins && Market != null)
        {
            int budget = Market.GetBudget();
            coins.text = $"{budget}";
        }
    }

    private void Update()
    {
        updateCountdown++;
        if (updateCountdown > UpdateFrameInterval)
        {
            updateCountdown = 0;
            UpdateBudget();
        }
    }
}
