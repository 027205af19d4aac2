/*
 * Visual Scripting node that lists the ability states stored in a TroopSaveData, filtered in three
 * ways. GetListASD looks up each saved ability by name in AbilityMgr.current and drops names it
 * cannot resolve, along with the AdvancedCommand and Interactive types. It then keeps only types
 * in the optional type filter, and finally keeps abilities according to whether they can be
 * restored. Matching entries are returned as clones, and the list is built only when ListASD is
 * pulled.
 */
using Mivador.Unit;
using System.Collections.Generic;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("(Get) 从Troop Save Data中获取技能状态")]
    [UnitSubtitle("Create troop from hero save data")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltGetAbilitySaveDataFromTroopSaveData : BoltCustomSimpleUnit
    {
        #region Input Output
        [DoNotSerialize]
        [PortLabel("存档数据 (TroopSaveData)")]
        public ValueInput SaveData { get; private set; }
        [DoNotSerialize]
        [PortLabel("技能类别过滤 (List)")]
        public ValueInput ListAbilityType { get; private set; }
        /// <summary>
        /// Together with IncludeCannotRestore, this chooses by CanRestore. If both are true, every
        /// type-matched ability is kept; if both are false, none are.
        /// </summary>
        [DoNotSerialize]
        [PortLabel("包含技能 (bool)")]
        public ValueInput IncludeCanRestore { get; private set; }
        [DoNotSerialize]
        [PortLabel("包含不可恢复技能（道具） (bool)")]
        public ValueInput IncludeCannotRestore { get; private set; }
        [DoNotSerialize]
        [PortLabel("技能状态列表 (AbilitySaveData)")]
        public ValueOutput ListASD { get; private set; }
        #endregion

        protected override void CustomDefinition()
        {
            #region Input
            SaveData = ValueInput("SaveData", (TroopSaveData)null);
            ListAbilityType = ValueInput("ListAbilityType", (List<TroopAbilityBase.TroopAbilityTypeEnum>)null);
            IncludeCanRestore = ValueInput("IncludeCanRestore", true);
            IncludeCannotRestore = ValueInput("IncludeCannotRestore", true);
            #endregion

            #region Output
            ListASD = ValueOutput("ListASD", (flow) =>
            {
                return GetListASD(flow);
            });
            #endregion
        }
        protected override void DoAction(Flow flow)
        {
            
        }
        protected List<AbilitySaveData> GetListASD(Flow flow)
        {
            // Every exit returns this list, so callers get an empty list rather than null when the
            // manager or the save data is missing.
            List<AbilitySaveData> ListASD = new List<AbilitySaveData>();

            if (AbilityMgr.current == null)
            {
                Debug.LogError("Ability Mgr is missing!");
                return ListASD;
            }
            if (BoltUtil.HasNoValue(flow, this.SaveData))
            {
                Debug.LogError("Save data is missing !");
                return ListASD;
            }

            // Without a connected filter list, FilteredType keeps the initial 0xFFFF mask set
            // below.
            bool FilterAvailable =  !BoltUtil.HasNoValue(flow, this.ListAbilityType);
            TroopSaveData tsd = flow.GetValue<TroopSaveData>(this.SaveData);
            bool HasCanRestore = flow.GetValue<bool>(this.IncludeCanRestore);
            bool IncCannotRestore = flow.GetValue<bool>(this.IncludeCannotRestore);
            TroopAbilityBase.TroopAbilityTypeEnum FilteredType = (TroopAbilityBase.TroopAbilityTypeEnum)0xFFFF;
            if (FilterAvailable)
            {
                List<TroopAbilityBase.TroopAbilityTypeEnum> FilterList = flow.GetValue<List<TroopAbilityBase.TroopAbilityTypeEnum>>(this.ListAbilityType);
                // The listed types are OR-ed into one bit mask. For example, types with values 1
                // and 4 give 5, so an ability of type 4 passes and one of type 2 fails. An empty
                // list gives 0, which lets no ability through.
                if (FilterList != null)
                {
                    FilteredType = 0;
                    foreach (var item in FilterList)
                    {
                        FilteredType |= item;
                    }
                }
            }

            if (tsd.ListAbilities != null)
            {
                foreach (var item in tsd.ListAbilities)
                {
                    TroopAbilityBase tabase = AbilityMgr.current.AbilityByName(item.AbilityName);
                    // Names AbilityMgr cannot resolve are skipped. The AdvancedCommand and
                    // Interactive types are never listed, whatever the filter says.
                    if (tabase != null && tabase.AbilityType != TroopAbilityBase.TroopAbilityTypeEnum.AdvancedCommand && tabase.AbilityType != TroopAbilityBase.TroopAbilityTypeEnum.Interactive)
                    {
                        if ((FilteredType & tabase.AbilityType) != 0)
                        {
                            // Because && binds tighter than ||, this reads as (HasCanRestore &&
                            // CanRestore) || (IncCannotRestore && !CanRestore).
                            if (HasCanRestore && tabase.CanRestore || IncCannotRestore && !tabase.CanRestore)
                            {
                                // The clone is added, not the item held in tsd.ListAbilities.
                                AbilitySaveData Cloned_ASD = item.Clone();
                                ListASD.Add(Cloned_ASD);
                            }
                        }
                    }
                }
            }
            return ListASD;
        }
    }
}
