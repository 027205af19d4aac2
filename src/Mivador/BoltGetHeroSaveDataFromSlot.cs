/*
 * Visual Scripting node that returns the HeroSaveData at a given index in the current save slot's
 * hero list, evaluated whenever the Data output is pulled.
 */
using Mivador.Unit;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("(Get)从存档获取指定HeroSaveData")]
    [UnitSubtitle("(Get) HeroSaveData from Slot")]
    public class BoltGetHeroSaveDataFromSlot : BoltCustomSimpleUnit
    {
        #region Input Port
        [PortLabel("部队序号(int)")]
        [DoNotSerialize]
        public ValueInput DataIndex { get; private set; }
        #endregion

        #region Output Port
        [PortLabel("部队数据(HeroSaveData)")]
        [DoNotSerialize]
        public ValueOutput Data { get; private set; }
        #endregion


        protected override void CustomDefinition()
        {
            DataIndex = ValueInput("DataIndex", 0);
            Data = ValueOutput("Data", (flow) =>
            {
                return GetTargetData(flow);
            });
        }

        protected override void DoAction(Flow flow)
        {

        }

        protected HeroSaveData GetTargetData(Flow flow)
        {
            // The index defaults to 0, which is the first hero in the slot.
            int DataIndex = flow.GetValue<int>(this.DataIndex);
            HeroSaveData TargetData = null;
            // The slot is read on every evaluation, so the next pull picks up a change of current
            // slot.
            GameSaveSlot slot = GameSaveMgr.shared.CurrentGameSaveSlot;
            // Valid indexes run from 0 to Count - 1. With three heroes, index 3 or -1 logs an
            // error and yields null instead of throwing.
            if (DataIndex >= 0 && DataIndex < slot.ListHeroes.Count)
            {
                TargetData = slot.ListHeroes[DataIndex];
            }
            else
            {
                Debug.LogError("Out of bounds error when trying get HeroSaveData from slot");
                TargetData = null;
                return null;
            }
            return TargetData;
        }
    }
}
