/*
 * Ability that, when triggered on a troop, calls RemoveOperator(true) on the troop's TroopOperator
 * if it has one, then may report a tutorial step as complete.
 */
using Mivador.UI;
using UnityEngine;
namespace Mivador.Unit {
    public class AbilityOperatorGetOffSiegeMachine : TroopAbilityBase {
        public override string Description { get => LocalizedDataDescription(); set => DataDescription = value; }
        public override void OnTrigger(Troop t) {
            base.OnTrigger(t);
            TroopOperator op = t.GetComponent<TroopOperator>();
            // A troop without a TroopOperator skips the removal but still reaches the tutorial
            // check.
            if(op != null) {
                op.RemoveOperator(true);
            }
            // In the tutorial, using this skill at or before the stop-operating step completes that
            // step.
            if(TroopAbilityBase.TutorialEnabled && TutorialManager.CurrentTutorial <= TutorialManager.TutorialType.ICON_STOP_OPERATE_TARGET) {
                Share<MessageCenter>.shared.SendMessage("WM_TUTORIAL_COMPLETE", TutorialManager.TutorialType.ICON_STOP_OPERATE_TARGET);
            }
        }
    }
}
