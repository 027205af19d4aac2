/*
 * Opens or closes a door from a PlayMaker state. On entering, it finds the gate animation
 * interface on the resolved GameObject. It then opens the gate with the auto-close delay when
 * IsOpen is true, or closes it otherwise. The action finishes on its first update.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    using Mivador.Unit;

    [ActionCategory(ActionCategory.Mandalore)]
    [Tooltip("开关门, IsOpen 为true， 开门，AutoCloseDoorDelay秒后自动关门， AutoCloseDoorDelay <= 0 表示不关门； IsOpen 为false 关门， AutoCloseDoorDelay 无效 。\n if IsOpen is set to true , open the door; otherwise close the door ")]
    public class DoorOpenClose : FsmStateAction
    {
        public FsmOwnerDefault DoorGameObject;

        public FsmFloat AutoCloseDoorDelay = 0;

        public FsmBool IsOpen;

        public override void OnEnter()
        {
            base.OnEnter();

            GameObject go = Fsm.GetOwnerDefaultTarget(DoorGameObject);

            Mivador.Unit.IGateAnimationControl gate = go.GetComponent<Mivador.Unit.IGateAnimationControl>();

            // If the component is missing or the unit is dead, the door is left untouched, and the
            // action still finishes on the next update.
            if (gate != null && gate.IsUnitAlive)
            {
                if (IsOpen.Value)
                {
                    gate.OpenDoor4PlayMaker(AutoCloseDoorDelay.Value);
                }
                else
                    gate.CloseDoor4PlayMaker();
            }
        }

        public override void OnUpdate()
        {
            Finish();
        }
    }
}
