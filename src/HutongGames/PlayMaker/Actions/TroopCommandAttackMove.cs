/*
 * Orders the selected troop to attack-move to a point, fighting enemies it meets on the way. The
 * target is the target object's position plus the offset, or the raw position when no object is
 * set. The destination is first applied to the troop, then passed through the manager so it avoids
 * overlapping other troops. Finally it is issued as a MOVEATTACK command whose ID is kept so the
 * base class can tell when the command is done.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    using Mivador.Unit;
    using Mivador;

    [ActionCategory(ActionCategory.Mandalore)]
    [Tooltip("部队移动攻击指令,自动攻击路径上的敌人。\n \n参数:\n\nTargetObject: \n指定部队向 目标对象坐标 + TargetPosition相对偏移量  移动\n如果该对象为空，则目标点为 TargetPosition 指定的世界坐标\n\nTargetPosition : 如果TargetObject非空，该值为相对偏移量；否则为绝对世界坐标\n\nAll units of currently selected troop will move to specified destination, fighting nearby enemies along the way. \n Parameters:\nTargetObject: Currently selected Troop will move towards position specified by TargetObject's position + TargetPosition(relative) if TargetObject is not null. otherwise , TargetPosition will be used as absolute world position.")]
    public class TroopCommandAttackMove : TroopPlayMakerBase
    {
        [Tooltip("A target GameObject to move towards. Or use a world Target Position below.")]
        public FsmGameObject targetObject;

        [Tooltip("A world position if no Target Object. Otherwise used as a local offset from the Target Object.")]
        public FsmVector3 targetPosition;

        public override void OnEnter()
        {
            base.OnEnter();

            if (TroopSelected == null)
            {
                // Without a troop there is no command to wait on, so the state ends at once.
                Finish();
                return;
            }

            // 确定目标点
            Vector3 targetPos = Vector3.zero;

            if (targetObject.Value == null)
            {
                targetPos = targetPosition.Value;
            }
            else
            {
                // Example: an object at (10,0,5) with offset (0,0,-2) gives a target of (10,0,3).
                targetPos = targetObject.Value.transform.position + targetPosition.Value;
            }

            TroopSelected.SetDestination(targetPos, false, false, default(Vector3Int), false, false, true);
            TroopMgr.shared.SetDestinationAndAvoidTroopOverlap(TroopSelected, targetPos, false, true, true);
            lastCommand = TroopSelected.ExecuteCommand(TroopCommandEnum.MOVEATTACK, targetPos, null, true, true );
        }

        public override void OnUpdate()
        {
            CheckIsFinished();
        }
    }
}
