/*
 * Switches the selected troop to a circle formation built from the inner radius, radius increment
 * and unit gap. It then issues a MOVE command to the troop's current position so the units regroup
 * in place. Completion is tracked through the base class.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    using Mivador.Unit;
    using Mivador;

    [ActionCategory(ActionCategory.Mandalore)]
    [Tooltip("设置部队队形为圆阵型。\n Order units to stand in circle formation. ")]
    public class TroopCommandChange2CircleFormation : TroopPlayMakerBase
    {
        public FsmFloat InnerRadius;
        public FsmFloat RadiusIncrement;
        public FsmFloat UnitGap;

        public override void OnEnter()
        {
            base.OnEnter();

            if (TroopSelected != null)
            {
                TroopFormationCircle circleFormation = new TroopFormationCircle() ;
                TroopSelected.TheTroopFormation = circleFormation;
                
                circleFormation.InnerRadius = this.InnerRadius.Value;
                circleFormation.RadiusIncrement = this.RadiusIncrement.Value;
                circleFormation.UnitGap = this.UnitGap.Value;

                // Moving to its own position reshapes the troop without relocating it, and the
                // returned command ID lets CheckIsFinished know when regrouping ends.
                lastCommand = TroopSelected.ExecuteCommand(TroopCommandEnum.MOVE, TroopSelected.transform.position, null, true, true );
            }
        }

        public override void OnUpdate()
        {
            CheckIsFinished();
        }
    }
}
