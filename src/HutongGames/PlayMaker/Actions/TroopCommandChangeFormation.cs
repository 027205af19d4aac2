/*
 * Puts the selected troop back into a row-and-column formation. It clears any custom formation,
 * sets the unit gap and the row and column counts, then issues a MOVE to the troop's current
 * position so the units reform in place.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    using Mivador.Unit;
    using Mivador;

    [ActionCategory(ActionCategory.Mandalore)]
    [Tooltip("设置部队队形，指定行数，列数。\n Change troop formation to square formation with specified row and column ")]
    public class TroopCommandChangeFormation : TroopPlayMakerBase
    {
        public FsmInt Row;
        public FsmInt Column;
        public Vector2 UnitGap = Vector2.zero;  // UnitGap -- 阵型中相邻两个兵预配的横纵间距。

        public override void OnEnter()
        {
            base.OnEnter();

            if (TroopSelected != null)
            {
                TroopSelected.TheTroopFormation = null;

                Vector2 unitGap = TroopSelected.UnitsGapScaled;

                // A gap axis of 0.01 or less keeps the troop's current scaled gap. For example,
                // UnitGap (0, 1.5) keeps x and sets y to 1.5.
                if (UnitGap.x > 0.01f)
                {
                    unitGap.x = UnitGap.x;
                }

                if (UnitGap.y > 0.01f)
                {
                    unitGap.y = UnitGap.y;
                }

                TroopSelected.UnitsGap = unitGap;

                TroopSelected.RowColOrg = new Vector2Int(Row.Value, Column.Value);

                lastCommand = TroopSelected.ExecuteCommand(TroopCommandEnum.MOVE, TroopSelected.transform.position, null, true, true );
            }
        }

        public override void OnUpdate()
        {
            CheckIsFinished();
        }
    }
}
