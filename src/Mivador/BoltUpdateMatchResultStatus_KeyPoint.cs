/*
 * Records which player group completed a key objective and broadcasts it as a match-result network
 * message. DoAction reads the objective type, target object, objective id and an optional group
 * id, then resolves the group. For an elimination, an explicit group id wins; otherwise the group
 * comes from whoever last damaged the target's TroopUnit. For an obtained point, the group id
 * input is used directly. The message is sent only when the resolved group is not -1.
 */
using Mivador.Unit;
using UnityEngine;
using Unity.VisualScripting;

namespace Mivador
{
    [UnitCategory("游戏")]
    [UnitTitle("(Update)更新统计数据_关键目标")]
    [UnitSubtitle("记录完成此目标的玩家信息")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltUpdateMatchResultStatus_KeyPoint : BoltCustomSimpleUnitWithControlPort
    {
        #region vars

        [DoNotSerialize]
        [PortLabel("目标类型（enum）")]
        public ValueInput TargetType;

        [DoNotSerialize]
        [PortLabel("目标对象(object)")]
        public ValueInput TargetObject;

        [DoNotSerialize]
        [PortLabel("图库ID（string）")]
        public ValueInput TargetKeyPointID;

        [DoNotSerialize]
        [PortLabel("完成目标的玩家GroupID（int）")]
        public ValueInput GroupID;

        /// <summary>
        /// Undefine is the default of the type port and leaves the group at -1, so nothing is sent.
        /// </summary>
        public enum KeyPointType : int
        {
            Undefine = -1,
            EliminateTarget = 0,
            ObatinPoint = 1
        }

        #endregion vars

        protected override void CustomDefinition()
        {
            TargetType = ValueInput(nameof(TargetType), KeyPointType.Undefine);
            TargetObject = ValueInput(nameof(TargetObject), (object)null);
            TargetKeyPointID = ValueInput(nameof(TargetKeyPointID), string.Empty);
            GroupID = ValueInput(nameof(GroupID), -1);    //−1为未知分组
        }

        protected override void DoAction(Flow flow)
        {
            KeyPointType _tempType = flow.GetValue<KeyPointType>(TargetType);            
            object _tempTargetObj = flow.GetValue(TargetObject);     //不做类型约束
            string _tempTargetKeyPointID = flow.GetValue<string>(TargetKeyPointID);
            int _tempGroupID = flow.GetValue<int>(GroupID);

            int _targetGroupID = -1;

            #region
            switch (_tempType)
            {
                case KeyPointType.EliminateTarget:
                    {
                        if (_tempGroupID != -1) _targetGroupID = _tempGroupID; //有传入确定的GroupID, 就用这个数据
                        else
                        {
                            TroopUnit _tempTroopUnit;

                            // A Component target counts only if it is itself a TroopUnit. A
                            // GameObject is searched, together with its children and including
                            // inactive ones, for a TroopUnit. Any other value, null included, ends
                            // the action without logging.
                            switch (_tempTargetObj)
                            {
                                case Component c:
                                    {
                                        _tempTroopUnit = c as TroopUnit;
                                        break;
                                    }

                                case GameObject g:
                                    {
                                        _tempTroopUnit = g.GetComponentInChildren<TroopUnit>(true);
                                        break;
                                    }
                                default:
                                    {
                                        _tempTroopUnit = null;
                                        return;
                                    }
                            }

                            // A Component that is not a TroopUnit, or a GameObject without one,
                            // logs an error and sends nothing.
                            if (_tempTroopUnit == null)
                            {
                                Debug.LogError("Bolt Update Eliminate Target Info to MatchResult Failed, Invalid TroopUnit Component.");
                                return;
                            }

                            //默认使用(胜利者的ID) 因此在设置TargetType和传入Object时要调用请格外注意
                            if (_tempTroopUnit.LastDamageSourceUnit != null || !(_tempTroopUnit.LastDamageSourceUnit is null))
                            {
                                // The last damaging unit's group takes priority. Without one,
                                // LastDamageSourceGroupID is used if it is not -1; otherwise the
                                // group stays -1.
                                _targetGroupID = _tempTroopUnit.LastDamageSourceUnit.GroupID;
                            }
                            else if (_tempTroopUnit.LastDamageSourceGroupID != -1)
                            {
                                _targetGroupID = _tempTroopUnit.LastDamageSourceGroupID;
                            }
                        }
                        break;
                    }
                case KeyPointType.ObatinPoint:
                    {
                        // For an obtained point the input group id is taken as it is, so the
                        // default -1 means nothing is sent.
                        _targetGroupID = _tempGroupID;
                        break;
                    }
                case KeyPointType.Undefine:
                    break;
            }
            #endregion

            if (_targetGroupID == -1) return;

            // The message carries the objective id and the resolved group id; an empty objective
            // id is still sent.
            NetworkSceneAssistCurrent.PunSendMessage("WM_UI_MATCH_RESULT_ADD_KEY_POINT_INFO",_tempTargetKeyPointID,_targetGroupID);
        }
    }
}
