/*
 * Fills and colours an Image by the troop's experience within its current level, using CurTroop
 * when set and the selected troop otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_BattleUI_ExpGain : UI_BattleUI_FillAmountColorControlBase
    {
        private int XPReqiured = 1;

        private MivadorValueChangedNotifyInt _valueNotifier = new MivadorValueChangedNotifyInt();
        [HideInInspector]
        public Mivador.Unit.Troop CurTroop;

        protected void Awake()
        {
            // This Awake hides the base one, so the base must be called explicitly to sort the
            // colour stops and find the Image.
            base.Awake();
            _valueNotifier.OnValueChanged += (pre, cur) =>
            {
                if (pre == cur)
                    return;
                if (ListColor.Count == 0) return;
                float percent = 0f;
                // Max(1, …) avoids dividing by zero. For example, 30 exp of 120 required gives
                // 0.25, and anything above the requirement clamps to 1.
                percent = Mathf.Clamp01(cur / ((float)Mathf.Max(1, XPReqiured)));
                _InternalUpdatePercentage(percent);
            };
        }

        void Update()
        {
            Mivador.Unit.Troop troop = (CurTroop == null) ? Singleton<Mivador.Unit.TroopMgr>.shared.TroopSelected : CurTroop;
            if (troop != null)
            {
                // Set before Value, so the change callback divides by the current requirement.
                XPReqiured = troop.ExpRequired();
                _valueNotifier.Value = troop.ExpInLevel;
            }
            else
            {
                XPReqiured = 1;
                _valueNotifier.Value = 0;
            }
        }
    }
}
