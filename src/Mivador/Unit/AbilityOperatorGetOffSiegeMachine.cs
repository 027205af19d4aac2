using Mivador.UI;
using UnityEngine;
namespace Mivador.Unit {
    /// <summary>
    /// Skill that makes the operator leave the siege machine it works.
    /// </summary>
    public class AbilityOperatorGetOffSiegeMachine : TroopAbilityBase {
        public override string Description { get => LocalizedDataDescription(); set => DataDescription = value; }
        public override void OnTrigger(Troop t) {
            base.OnTrigger(t);
            TroopOperator op = t.GetComponent<TroopOperator>();
            if(op != null) {
                op.RemoveOperator(true);
            }
            // In the tutorial, using this skill at or before the first attack step completes the
            // stop-operating step.
            if(TroopAbilityBase.TutorialEnabled && TutorialManager.CurrentTutorial <= TutorialManager.TutorialType.ABILITY_ATTACK_1) {
                Share<MessageCenter>.shared.SendMessage("WM_TUTORIAL_COMPLETE", TutorialManager.TutorialType.ICON_STOP_OPERATE_TARGET);
            }
        }
    }
}
