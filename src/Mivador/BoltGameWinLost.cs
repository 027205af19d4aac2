/*
 * Visual Scripting unit that registers, updates or removes keyed win/lose conditions for the
 * running game. Each condition is a GameWinLost_CustomCondition component on a shared container
 * object. The component is also stored in a string-keyed dictionary, and both the container and
 * the dictionary live on the current GameServiceMgr. DoAction reads all inputs and looks up the
 * key. It then adjusts the requested operation to whether the key exists, and either creates and
 * fills a component, destroys one, or changes only its condition value.
 */
using System.Collections.Generic;
using UnityEngine;
using Unity.VisualScripting;
using JetBrains.Annotations;

namespace Mivador
{

	[UnitCategory("游戏")]
    [UnitTitle("游戏胜负条件")]
    [UnitSubtitle("游戏胜负条件")]
    [TypeIcon(typeof(IUnit))]

    public class BoltGameWinLost : BoltCustomSimpleUnit
    {

        /// <summary>
        /// Register creates a condition, UnRegister destroys it, and Update changes only its
        /// current value. DoAction may swap Register and Update depending on whether the key
        /// already exists.
        /// </summary>
        public enum EnumActionType
        {
            Register, UnRegister, Update
        }

        [DoNotSerialize]
        [PortLabel("操作")]
        public ValueInput ActionType { get; private set; }
        [DoNotSerialize]
        [PortLabel("Key")]
        public ValueInput ActionKey { get; private set; }

        [DoNotSerialize]
        [PortLabel("是否支持联机")]
        public ValueInput SupportMultiPlayer { get; private set; }

        // 判定为胜利/失利（直接判定游戏结束）
        [DoNotSerialize]
        [PortLabel("用于判定胜利/失败")]
        public ValueInput ConditionIsWin { get; private set; }

        // 判定为 （自信家队伍玩家/ 敌方/ 中立方） 的判定条件
        [DoNotSerialize]
        [PortLabel("目标队伍")]
        public ValueInput ConditionTargetTeam { get; private set; }

        // 需要判定为 是/否 的判定条件
        [DoNotSerialize]
        [PortLabel("判定值")]
        public ValueInput ConditionVal { get; private set; }

        /// <summary>
        /// Creates the manager's container object on first access. Later calls reuse it. Without a
        /// current GameServiceMgr, each access returns a newly created GameObject.
        /// </summary>
        private static GameObject GoContainer
        {
            get
            {
                GameServiceMgr M_ctr = GameServiceMgr.current;
                if (M_ctr != null)
                {
                    if (M_ctr.ConditionContainer == null)
                    {
                        M_ctr.ConditionContainer = new UnityEngine.GameObject("Condition Container");
                    }
                    return M_ctr.ConditionContainer;
                } else
                {
                    return new GameObject();
                }
            }
        }
        /// <summary>
        /// Created lazily on the manager, like the container. Without a current GameServiceMgr,
        /// each access returns a new empty dictionary, so lookups find nothing and additions are
        /// not kept.
        /// </summary>
        private static Dictionary<string, GameWinLost_CustomCondition> DictCondition
        {
            get
            {
                GameServiceMgr M_ctr = GameServiceMgr.current;
                if (M_ctr != null)
                {
                    if (M_ctr.DictCustomCondition == null)
                    {
                        M_ctr.DictCustomCondition = new();
                    }
                    return M_ctr.DictCustomCondition;
                } else
                {
                    return new();
                }
            }
        }
        
        protected override void CustomDefinition()
        {
            ActionType = base.ValueInput("ActionType", EnumActionType.Update);
            ConditionIsWin = base.ValueInput<bool>("ConditionIsWin", false);
            ConditionTargetTeam = base.ValueInput<int>("ConditionTargetTeam", 0);
            ConditionVal = base.ValueInput<bool>("ConditionVal", false);
            ActionKey = base.ValueInput<string>("ActionKey", "");
            SupportMultiPlayer = base.ValueInput<bool>("SupportMultiPlayer", false);
        }

        protected override void DoAction(Flow flow)
        {
            EnumActionType M_type = flow.GetValue<EnumActionType>(ActionType);
            string strKey = flow.GetValue<string>(ActionKey);
            bool target_win = flow.GetValue<bool>(ConditionIsWin);
            int target_team = flow.GetValue<int>(ConditionTargetTeam);
            bool target_val = flow.GetValue<bool>(ConditionVal);

            // On a miss, M_exi_con stays null. The Register and UnRegister branches below rely on
            // that.
            bool M_exist = BoltGameWinLost.DictCondition.TryGetValue(strKey, out GameWinLost_CustomCondition M_exi_con);

            bool M_multiplayer = flow.GetValue<bool>(SupportMultiPlayer);


            // Registering a key that already exists turns into an Update. Only ConditionStat
            // changes then, and the existing IsWin, team and multiplayer settings stay. Example:
            // Register "A" with team 1, then Register "A" again with team 2. The condition keeps
            // team 1 and takes only the new value.
            if (M_exist && M_type == EnumActionType.Register)
            {
                M_type = EnumActionType.Update;
            }
            // Updating a missing key turns into a Register. The condition is then created with all
            // of the inputs, not just the value.
            if (!M_exist && M_type == EnumActionType.Update)
            {
                M_type = EnumActionType.Register;
            }
            

            switch (M_type)
            {
                case EnumActionType.Register:
                    {
                        // Reached only for keys that are not in the dictionary, so Add gets a key
                        // it has not seen yet.
                        if (M_exi_con == null)
                        {
                            M_exi_con = BoltGameWinLost.GoContainer.AddComponent<GameWinLost_CustomCondition>();
                            BoltGameWinLost.DictCondition.Add(strKey, M_exi_con);
                        }
                        M_exi_con.IsWin = target_win;
                        M_exi_con.ConditionTroopTeam = target_team;
                        M_exi_con.ConditionStat = target_val;
                        M_exi_con.SupportMultiplayer = M_multiplayer;
                        break;
                    }
                case EnumActionType.UnRegister:
                    {
                        // The component is destroyed before its dictionary entry is removed.
                        // UnRegister on an unknown key does nothing.
                        if (M_exi_con != null)
                        {
                            GameObject.Destroy(M_exi_con);
                            BoltGameWinLost.DictCondition.Remove(strKey);
                        }
                        break;
                    }
                // After normalisation, this branch only runs for an existing key, so the null
                // check matters only if the stored entry is null.
                case EnumActionType.Update:
                    {
                        if (M_exi_con != null)
                        {
                            M_exi_con.ConditionStat = target_val;
                        }
                        break;
                    }
            }
        }
    }
}
