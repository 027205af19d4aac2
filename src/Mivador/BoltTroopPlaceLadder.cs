
#if UNITY_EDITOR
#endif

using UnityEngine;
using UnityEngine.AI;

using Unity.VisualScripting;
using System;
using System.Collections;
using UnityEngine.Rendering;
using System.Collections.Generic;
using Mivador.Unit;
using Mivador.Building;
namespace Mivador
{
    [UnitCategory("部队"), UnitTitle("(Command) 部队放置云梯"), UnitSubtitle("部队放置云梯至指定位置"), TypeIcon(typeof(Timer))]
    public class BoltTroopPlaceLadder : BoltCustomUnitWithControlPort
    {
        [Serializable, Flags]
        public enum PlaceDirectionEnum
        {
            UP = 1, DOWN = 2
        }

        [DoNotSerialize, NullMeansSelf, PortLabel("部队 (Troop)")]
        public ValueInput Troop { get; private set; }

        [DoNotSerialize, NullMeansSelf, PortLabel("目标城墙 (GameObject)")]
        public ValueInput DestinationWallBuilding { get; private set; }
        
        [DoNotSerialize, NullMeansSelf, PortLabel("放置方向")]
        public ValueInput PlaceDirection { get; private set; }
        [DoNotSerialize, PortLabel("是否等待结束 (等待部队放置完云梯后，动作结束)")]
        public ValueInput IsWait { get; private set; }

        [DoNotSerialize, PortLabel("部队 (Troop)")]
        public ValueOutput TroopOutPut { get; private set; }

        [DoNotSerialize, PortLabel("如果放置云梯失败")]
        public ControlOutput ExitIfFailed { get; private set; }


        protected Troop _last;

        protected bool _isWait;
        protected bool _success;

        private LadderWhenCarrying _lastLadder;
        private BuildingAttacher _lastAttacher;

        protected override void CustomDefinition()
        {
            _last = null;

            Troop = ValueInput<Troop>(nameof(Troop), null);
            DestinationWallBuilding = ValueInput<GameObject>(nameof(DestinationWallBuilding));
            PlaceDirection = ValueInput<PlaceDirectionEnum>(nameof(PlaceDirection), PlaceDirectionEnum.UP);

            IsWait = ValueInput(nameof(IsWait), false);

            TroopOutPut = ValueOutput<Troop>(nameof(TroopOutPut), (flow) => { return BoltUtil.GetTroop(flow,Troop); });

            ExitIfFailed = ControlOutput(nameof(ExitIfFailed));

            Succession(Enter, ExitIfFailed);
        }

        protected override IEnumerator CoDoAction(Flow flow)
        {
          DoAction(flow);
           
            float timer = 0;

            Troop last = _last;
            bool isWait = _isWait;
            var lastLadder = _lastLadder;
            bool success = last != null && null != lastLadder && null != _lastAttacher && null != lastLadder.TroopUnitCarrying && lastLadder.TroopUnitCarrying.IsUnitAlive;
            var attcher = _lastAttacher;

            if (last != null && isWait && null != lastLadder )
            {

                TroopUnit unit = lastLadder.TroopUnitCarrying;
                float speed = 2f;
                if (null != unit && unit.IsUnitAlive) {
                    speed = Mathf.Max(1,unit.AgentSpeed.Org * unit.transform.localScale.x);
                }
                float safetyTimer =  (GameUtility.GridSize.x *3f/speed + 5.0f) ;

                while (null != lastLadder )
                {
                    if (null == unit || !unit.IsUnitAlive)
                    {
                        success = false;
                        break;
                    }


                    if (null == attcher )
                    {
                        success = false;
                        break;
                    }

                    if (null != attcher.Attachment)
                    {
                        success = null == unit.CarryingItem;
                        break;
                    }
                    else if (unit.Agent.remainingDistance < GameUtility.GridSize.x * 3 || unit.Agent.velocity.sqrMagnitude < 0.01f)
                    {
                        timer += Time.deltaTime;
                    }

                    if (timer > safetyTimer)
                    {
                        success = false;
                        break;
                    }

                    yield return null;
                }

                if (null == unit || !unit.IsUnitAlive)
                {
                    success = false;
                }

            }

            yield return new WaitForSeconds(1f);

            _success = success;

        }

        protected override ControlOutput ChooseOuput(Flow flow)
        {
            if (!_success)
            {
                return  ExitIfFailed;
            }
            return Exit; 
        }

        protected override void DoAction(Flow flow)
        {
            _lastLadder = null;
            _success = false;
            _lastAttacher = null;

            _last = BoltUtil.GetTroop(flow, Troop);

            GameObject wallActual = null ;
            BuildingAttacher attacherActual = null;
            LadderWhenCarrying ladderActual = null;
            Vector3 ladderTargetPosActual = Vector3.zero;

            var direction = flow.GetValue<PlaceDirectionEnum>(PlaceDirection); // 1 =  UP, 2 = DOWN,  and  3 = UP AND DOWN

            if (null != _last && null != _last.Captain)
            {
                ladderActual = _last.Captain.GetComponentInChildren<LadderWhenCarrying>();

                _lastLadder = ladderActual;
            }

            float fastestSqurDis = float.MaxValue;

            if (null != _last && null != ladderActual && !BoltUtil.HasNoValue(flow,DestinationWallBuilding)  )
            {

                wallActual = flow.GetValue<GameObject>(DestinationWallBuilding);

                if (null != wallActual)
                {
                    BuildingAttacher[] attachables = wallActual.GetComponentsInChildren<BuildingAttacher>();
                    if (null != attachables)
                    {
                        foreach (var attacher in attachables)
                        {
                            if (null == attacher.Attachment && null == attacher.ReservedForLadder )
                            {
                                NavMeshQueryFilter filter;
                                filter = new NavMeshQueryFilter();
                                var path = new NavMeshPath();
                                filter.agentTypeID = _last.Agent.agentTypeID;
                                filter.areaMask = -1;

                                if( (direction & PlaceDirectionEnum.UP) > 0)
                                {
                                    var tZOffsetLocal = wallActual.transform.InverseTransformPoint(attacher.BottomAttachTransform.position).z;
                                    if (NavMesh.CalculatePath(_last.transform.position, attacher.BottomAttachTransform.position, filter, path)
                                    && path.status == NavMeshPathStatus.PathComplete  )
                                    {
                                        Vector3 ladderTargetPos = GameUtility.NormalizePositionExceptY(attacher.BottomAttachTransform.position);
                                        var dis = (_last.transform.position - ladderTargetPos).sqrMagnitude;
                                        if (dis < fastestSqurDis)
                                        {
                                            fastestSqurDis = dis;
                                            ladderTargetPosActual = ladderTargetPos;

                                            Debug.LogErrorFormat("wall pos is {0} Ladder Target pos is {1}", wallActual.transform.position, ladderTargetPosActual);
                                            attacherActual = attacher;
                                        }
                                    }
                                }
                                

                                if( (direction & PlaceDirectionEnum.DOWN) > 0 )
                                {
                                    var tZOffsetLocal = wallActual.transform.InverseTransformPoint(attacher.TopAttachTransform.position).z;
                                    if (NavMesh.CalculatePath(_last.transform.position, attacher.TopAttachTransform.position, filter, path)
                                    && path.status == NavMeshPathStatus.PathComplete  )
                                    {
                                        Vector3 ladderTargetPos = GameUtility.NormalizePositionExceptY(attacher.TopAttachTransform.position);
                                        var dis =  (_last.transform.position - ladderTargetPos).sqrMagnitude;
                                        if (dis < fastestSqurDis)
                                        {
                                            fastestSqurDis = dis;
                                            ladderTargetPosActual = ladderTargetPos;

                                            Debug.LogErrorFormat("wall pos is {0} Ladder Target pos is {1}", wallActual.transform.position, ladderTargetPosActual);
                                            
                                            attacherActual = attacher;
                                        }
                                    }
                                }


                            }
                        }
                    }
                }
            }

            _isWait = flow.GetValue<bool>(IsWait);

            if (_last != null && null != ladderActual  && null != attacherActual)
            {
                ladderActual.AIMode = true;
                ladderActual.AISetAttacher(attacherActual);
                _lastAttacher = attacherActual;
                GameUtility.UseNormalizePositionExceptY = true;
                _last.ExecuteCommand(TroopCommandEnum.MOVEATTACK, ladderTargetPosActual, null, true, true);

                ladderActual.TroopUnitCarrying?.OnUnitNavigation.Invoke();
                _success = true;

                GameUtility.UseNormalizePositionExceptY = false;
                
            }

            if (_isWait && !flow.isCoroutine)
            {
                throw new Exception(string.Format("Event's coroutine should set to true if IsWait is set to true {0}",this));
            }
        }
    }
}
