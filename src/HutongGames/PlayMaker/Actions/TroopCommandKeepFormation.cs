/*
 * Adds or removes the troop's keep-formation property according to KeepFormation. No command is
 * issued, so there is nothing to wait for and the action finishes on its first update. If no troop
 * is found, nothing changes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory(ActionCategory.Mandalore)]
    [Tooltip("设置部队保持阵型，目前仅对弓箭手有效。\n Units keep its' formation. only valid for archer now")]
    public class TroopCommandKeepFormation : TroopPlayMakerBase
    {
        public FsmBool KeepFormation;

        public override void OnEnter()
        {
            base.OnEnter();

            if (TroopSelected != null)
            {
                if (KeepFormation.Value)
                {
                    TroopSelected.AddProperty(Mivador.Unit.Troop.KEEP_FORMATION);
                }
                else
                {
                    TroopSelected.RemoveProperty(Mivador.Unit.Troop.KEEP_FORMATION);
                }
            }
        }

        public override void OnUpdate()
        {
            Finish();
        }
    }
}
