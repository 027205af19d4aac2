/*
 * One slot in a unit-selection list. It stores a unit key, sets its icon either directly or from
 * the matching entry in a parent RobotPlayerTroopUnitConfig, and swaps between an empty
 * placeholder and a toggle button. Selecting it first asks MessageCenter to clear its toggle
 * group, then marks its own toggle selected.
 */
using Mivador.Unit;
using UnityEngine;
using UnityEngine.UI;
using static Mivador.Unit.TroopMgr;

namespace Mivador
{
    public class RobotPlayerTroopUnitSelectorItem : MonoBehaviour
    {
        public GameObject GoEmpty;
        public GameObject GoToggleUnit;
        public Image UnitIcon;
        public string Key { set; get; }
        public int Index4UI { set; get; }

        public void UpdateData(Sprite icon, string key)
        {
            UnitIcon.sprite = icon;
            Key = key;
        }

        public void UpdateData(string key)
        {
            Key = key;
            // A RobotPlayerTroopUnitConfig must exist on this object or a parent. If no item
            // matches, the key is still stored but the icon keeps its previous sprite.
            RobotPlayerTroopUnitConfig uic = this.GetComponentInParent<RobotPlayerTroopUnitConfig>();
            foreach(var item in uic.UnitItems)
            {
                if(item.Key == key ) {
                    UnitIcon.sprite = item.Icon;
                    return;
                }
            }
            return; 
        }

        public void UpdateIconSize()
        {
            // Uses the pixel size of the sprite's texture. For example, a 64x64 texture gives
            // sizeDelta (64, 64).
            UnitIcon.rectTransform.sizeDelta = new Vector2(UnitIcon.sprite.texture.width, UnitIcon.sprite.texture.height);
        }

        public void ShowBtn(bool show)
        {
            if(show)
            {
                GoToggleUnit.SetActive(true);
                GoEmpty.SetActive(false);
            }
            else
            {
                GoToggleUnit.SetActive(false);
                GoEmpty.SetActive(true);
            }
        }

        public void UnSelectedItemsInTheSameGroup()
        {
            ButtonExtensionMB mb = GoToggleUnit.GetComponent<ButtonExtensionMB>();
            if (null != mb && (!string.IsNullOrEmpty(mb.ToggleGroupName)))
            {
                Share<MessageCenter>.shared.SendMessage("ClearSelectedStatus", mb.ToggleGroupName, null);
            }
        }

        public void SelectThisItem()
        {
            UnSelectedItemsInTheSameGroup();
            ButtonExtension.SetButtonSelected(this.GoToggleUnit, true);
        }

    }

}
