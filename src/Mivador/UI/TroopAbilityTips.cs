/*
 * A single instance reachable through current that forwards show and hide requests to one
 * TroopAbilityTipsInstance.
 */
using Mivador.Unit;
using LORVIRA;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Mivador.UI {
    public class TroopAbilityTips : CurrentBaseT<TroopAbilityTips> {

        public TroopAbilityTipsInstance TipsInstance;

        protected void Awake()
        {
            // Falls back to a TroopAbilityTipsInstance on this GameObject; when neither exists,
            // ShowTip and HideTip do nothing.
            if (TipsInstance == null) {
                TipsInstance = GetComponent<TroopAbilityTipsInstance>();
            }
            base.Awake();
        }

        public void ShowTip(string title, string content, Vector3 pos) {
            if (null != TipsInstance) {
                TipsInstance.ShowTip(title,content,pos);
            }
        }

        public void HideTip() {
            if(null != TipsInstance) {
                TipsInstance.HideTip();
            }
        }
    }
}
