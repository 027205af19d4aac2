/*
 * Fills and colours an Image by a hero unit's health. The hero is taken from the captain of
 * CurTroop, or of the selected troop while CurTroop is unset.
 */
using UnityEngine;

namespace Mivador.UI
{
    public class UI_BattleUI_HpColorByUnitCount : UI_BattleUI_FillAmountColorControlBase
    {
        private MivadorValueChangedNotifyInt _valueNotifier = new MivadorValueChangedNotifyInt();

        [HideInInspector]
        public Mivador.Unit.Troop CurTroop;
        [HideInInspector]
        public Mivador.Unit.TroopUnit CurHeroUnit;

        protected void Awake()
        {
            base.Awake();
            _valueNotifier.OnValueChanged += (pre, cur) =>
            {
                if (pre == cur)
                    return;
                if (ListColor.Count == 0) return;
                float percent = 0f;
                
                // 150 of 600 HP gives 0.25; a missing or dead hero gives 0.
                percent = (CurHeroUnit != null && CurHeroUnit.IsUnitAlive) ?  Mathf.Clamp01((CurHeroUnit.Health.HP) * 1f / CurHeroUnit.Health.MaxHP) : 0;
                
                _InternalUpdatePercentage(percent);
            };
        }

        private void Start()
        {
        }

        private void Update()
        {
            Mivador.Unit.Troop troop = (CurTroop == null) ? Singleton<Mivador.Unit.TroopMgr>.shared.TroopSelected : CurTroop;

            // While CurTroop is unset this check passes every frame, so CurHeroUnit follows the
            // current selection's captain. A troop without a captain keeps the previous hero.
            if (CurHeroUnit == null || CurTroop == null)
            {
                if (troop != null && troop.CaptainUnit != null)
                {
                    CurHeroUnit = troop.CaptainUnit;
                }
            }

            
            if (CurHeroUnit != null && CurHeroUnit.IsUnitAlive)
            {
                // The notifier carries raw HP; the callback converts it to a fraction only when
                // the HP value changes.
                _valueNotifier.Value = CurHeroUnit.Health.HP;
            }
            else
            {
                _valueNotifier.Value = 0;
            }
        }
    }
}
