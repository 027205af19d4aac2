/*
 * One row of a healing list. Assigning data shows the row and fills in the name, the avatar and a
 * cost of 100 coins per negative status. The button calls HealHero, which checks the controller's
 * slot coins, strips every negative status, sets the hero to Normal, charges the cost and
 * refreshes the controller.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Mivador;
using Mivador.UI;

public class UI_ListHealingItem : MonoBehaviour
{
    [HideInInspector]
    public UI_HeroHealingController _controller;

    public Image HeroIcon;


    [HideInInspector]
    public int HealingCost;

    HeroSaveData _heroData;

    public Text HeroName;
    public RectTransform RootListNegativeEffectIcons;
    public Text TxtCost;
    public Button BtnHealing;

    public HeroSaveData data
    {
        get
        {
            return _heroData;
        }

        set
        {
            _heroData = value;
            gameObject.SetActive(true);
            UpdateUI();
        }
    }

    void UpdateUI()
    {
        if (_heroData == null)
            return;

        HeroName.text = _heroData.CustomizedPortrait.CharacterName;

        // For example, three negative statuses give a cost of 300.
        HealingCost = Mathf.FloorToInt(100 * _heroData.HeroStatusMgr.HeroNegativeStatusMgr.ListObjects.Count);

        TxtCost.text = string.Format("花费：{0} 治疗", HealingCost);

        MivadorTextureUtility.UpdateImage(HeroIcon, _heroData.CustomizedPortrait.TAvatar);

        // Clearing first keeps a reassigned row from stacking listeners, which would heal once per
        // listener on a single click.
        BtnHealing.onClick.RemoveAllListeners();
        BtnHealing.onClick.AddListener(() =>
        {
            HealHero();
        });
    }

    public void HealHero()
    {
        if (_controller.USHCF.CurrentSlot.Coins < HealingCost)
        {
            UI_PopupNoticeMgr.shared.PopANotice(string.Format("金币不足"));
            return;
        }

        // Always removing the first entry until the list is empty avoids relying on indices while
        // the list shrinks.
        while (_heroData.HeroStatusMgr.HeroNegativeStatusMgr.ListObjects.Count > 0)
        {
            _heroData.HeroStatusMgr.HeroNegativeStatusMgr.Remove(_heroData.HeroStatusMgr.HeroNegativeStatusMgr.ListObjects[0]);
        }

        _heroData.HeroStatus = HeroSaveData.HeroStatusEnum.Normal;

        _controller.USHCF.CurrentSlot.Coins -= HealingCost;

        UI_PopupNoticeMgr.shared.PopANotice(string.Format("已治疗{0}", _heroData.CustomizedPortrait.CharacterName));

        _controller.UpdateUI();
    }
}
