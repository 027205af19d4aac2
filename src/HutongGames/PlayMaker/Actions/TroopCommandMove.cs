/*
 * Orders the selected troop to move to a point while ignoring enemies on the way. The target is
 * the target object's position plus the offset, or the raw position when no object is set. The
 * destination is applied to the troop, then passed through the manager to avoid overlap with other
 * troops. It is finally issued as a MOVE command whose ID the base class compares to decide when
 * the state ends.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    using Mivador.Unit;
    using Mivador;

    [ActionCategory(ActionCategory.Mandalore)]
    [Tooltip("部队移动指令,忽视路径上的敌人。\n \n参数:\n\nTargetObject: \n指定部队向 目标对象坐标 + TargetPosition相对偏移量  移动\n如果该对象为空，则目标点为 TargetPosition 指定的世界坐标\n\nTargetPosition : 如果TargetObject非空，该值为相对偏移量；否则为绝对世界坐标\nRallyDistance 每行军一定距离，重新集结部队; <=0 意味着途中不需要集结，直奔目的地。\nAll units of currently selected troop will move to specified destination, ignoring nearby enemies along the way. \n Parameters:\nTargetObject: Currently selected Troop will move towards position specified by TargetObject's position + TargetPosition(relative) if TargetObject is not null. otherwise , TargetPosition will be used as absolute world position.")]
    public class TroopCommandMove : TroopPlayMakerBase
    {
        [Tooltip("A target GameObject to move towards. Or use a world Target Position below.")]
        public FsmGameObject targetObject;

        [Tooltip("A world position if no Target Object. Otherwise used as a local offset from the Target Object.")]
        public FsmVector3 targetPosition;

        public FsmFloat RallyDistance = -1; // 行军的集结距离

        public override void OnEnter()
        {
            base.OnEnter();

            if (TroopSelected == null)
            {
                // With no troop there is nothing to wait on, so the state ends immediately.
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
                // Example: an object at (4,0,4) with offset (1,0,0) gives (5,0,4). With no object,
                // the offset itself is the world target.
                targetPos = targetObject.Value.transform.position + targetPosition.Value;
            }

            TroopSelected.SetDestination(targetPos, false, false, default(Vector3Int), false, false, true);
            TroopMgr.shared.SetDestinationAndAvoidTroopOverlap(TroopSelected, targetPos, false, true, true);
            lastCommand = TroopSelected.ExecuteCommand(TroopCommandEnum.MOVE, targetPos, null, true, true );
        }

        public override void OnUpdate()
        {
            CheckIsFinished();
        }
    }
}
