/*
 * Represents one ability tile. It stores the hero's save record and the ability definition, greys
 * the icon when nothing is learned, labels the tile with the level or Max, and prepares the
 * tooltip text. SetAvailable is the entry point: it stores both values and calls UpdateUI, which
 * relies on CanUpgrade. Hovering reuses one shared tip and marks it with this tile's instance ID.
 */
using System;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_Panel_AbilityItem : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        public Image Img;

        public Text TxtAbilityLevel;
        [HideInInspector] public string AbilityName;
        [HideInInspector] public TroopAbilityBase.TroopAbilityTypeEnum AbilityType;
        public Material MGray;

        [NonSerialized] public AbilitySaveData Data;
        [NonSerialized] public TroopAbilityBase Ta;

        [NonSerialized] public string AbilityTipContent = "type tip here";
        [NonSerialized] public string AbilityTipTitle = "type tip here";

        private TipsCommonView _lastTip;

        /// <summary>
        /// Returns true when either the record or the definition is missing, so unlearned abilities
        /// count as learnable. Otherwise it needs IsUpgradable and a level below the configured
        /// maximum, so level 3 with a maximum of 3 gives false. A failed lookup leaves the result
        /// true.
        /// </summary>
        public bool CanUpgrade()
        {
            bool res = true;
            if (Data == null || Ta == null)
            {
                return true;
            }

            try
            {
                var abilityCfg = CurrentBaseT<Mivador.Unit.AbilityMgr>.current.AbilityByName(Data.AbilityName);
                if (Ta.IsUpgradable && Data.Level < abilityCfg.CurrentMaxLevel)
                {
                    res = true;
                }
                else
                {
                    res = false;
                }
            }
            catch
            {
                
            }

            return res;

        }

        public void SetAvailable(AbilitySaveData data, TroopAbilityBase ta)
        {
            Data = data;
            Ta = ta;
            Img.material = data == null ? MGray : null;

            UpdateUI();
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            if (_lastTip == null)
            {
                var tipObj = CurrentBaseT<TipsMgr>.current.Tip("Default");
                if (tipObj == null) return;
                _lastTip = tipObj.GetComponent<TipsCommonView>();
            }

            _lastTip.OwnerInstanceID = gameObject.GetInstanceID();
            _lastTip.SetPivot(0.5f, 0f);
            // Places the tip 28 pixels above the tile at a screen height of 1080, scaled by
            // height. On a 2160-pixel screen it sits 56 pixels up.
            _lastTip.transform.position = transform.position + Vector3.up * 28f * Screen.height / 1080f;
            _lastTip.Show(AbilityTipTitle,AbilityTipContent, _lastTip.transform.position);
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            // Only the tile that last showed the tip may hide it. Leaving one tile after another
            // tile has taken the tip leaves the tip shown.
            if (_lastTip != null && _lastTip.OwnerInstanceID == gameObject.GetInstanceID())
            {
                _lastTip.gameObject.SetActive(false);
            }
            
        }

        public void UpdateUI()
        {
            TroopAbilityBase res = null;
            if (Data == null)
            {
                TxtAbilityLevel.text = "";
            }
            else
            {
                res = CurrentBaseT<Mivador.Unit.AbilityMgr>.current.AbilityByName(Data.AbilityName);
                if (CanUpgrade())
                {
                    // A level of zero or less shows no number.
                    TxtAbilityLevel.text = Data.Level > 0 ? Data.Level.ToString() : "";
                }
                else
                {
                    TxtAbilityLevel.text = "Max";
                }
            }

            if (Ta == null)
            {
                AbilityTipContent = "";
                AbilityTipTitle = "";
                return;
            }

            AbilityTipTitle = Ta.LocalizedDataTitle();

            // Unlearned abilities describe level 1, the level that learning would give.
            if (Data == null)
            {
                AbilityTipContent = Ta.DescriptionByLevelStartFrom1(1);
                return;
            }

            bool isUpgradable = false;
            if (CanUpgrade() && Data.Level < res.CurrentMaxLevel)
            {
                isUpgradable = true;
            }

            // When a next level is available, the tip holds both the current-level and next-level
            // descriptions; otherwise it holds only the current one.
            if (isUpgradable)
            {
                string currentString = $"当前等级 {Data.Level}\n" + Ta.DescriptionByLevelStartFrom1(Data.Level);
                currentString += $"\n\n 下一级 {Data.Level + 1}\n";
                currentString += Ta.DescriptionByLevelStartFrom1(Data.Level + 1);
                AbilityTipContent = currentString;
            }
            else
            {
                AbilityTipContent = $"等级 {Data.Level}\n" + Ta.DescriptionByLevelStartFrom1(Data.Level);
            }
        }
    }
}
