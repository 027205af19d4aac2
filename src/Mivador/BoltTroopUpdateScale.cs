/*
 * A visual-script node that sets the scale of a troop's hero, its other units, or both. It first
 * makes sure the troop has TroopData and HeroSaveData. It then stores the new scale in both for
 * each chosen group. Last, it calls PunUpdateUnitScale on each matching unit with the matching
 * prefab's local scale and the troop's calculated scaler.
 */
using Mivador.Unit;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    using UnitCategory = Unity.VisualScripting.UnitCategory;
    using UnitShortTitle = Unity.VisualScripting.UnitOptionAttribute;
    using PortLable = Unity.VisualScripting.PortLabelAttribute;
    using IconType = Unity.VisualScripting.TypeIconAttribute;

    [UnitCategory("部队")]
    [UnitTitle("(Set) 部队更新尺寸")]
    [UnitSubtitle("更新部队单位大小")]
    [IconType(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopUpdateScale : BoltCustomSimpleUnit
    {
        [DoNotSerialize]
        [PortLable("部队(Troop)")]
        public ValueInput Troop;

        [DoNotSerialize]
        [PortLable("是否更新英雄(bool)")]
        public ValueInput UpdateHero;

        [DoNotSerialize]
        [PortLable("是否更新普通单位(bool)")]
        public ValueInput UpdateUnits;

        [DoNotSerialize]
        [PortLable("尺寸(Vector3)")]
        public ValueInput NewScale;

        [DoNotSerialize]
        [PortLable("部队(Troop)")]
        public ValueOutput TroopOutput;

        protected override void CustomDefinition()
        {
            Troop = ValueInput<Troop>("Troop", null);
            UpdateHero = ValueInput<bool>("UpdateHero", false);
            UpdateUnits = ValueInput<bool>("UpdateUnits", false);
            // An unconnected scale port gives Vector3.one.
            NewScale = ValueInput<Vector3>("NewScale", Vector3.one);
            TroopOutput = ValueOutput<Troop>("TroopOutput", (flow) => { return BoltUtil.GetTroop(flow, Troop); });
        }

        protected override void DoAction(Flow flow)
        {
            var troop = BoltUtil.GetTroop(flow, Troop);
            bool isUpdateHero = flow.GetValue<bool>(UpdateHero);
            bool isUpdateUnits = flow.GetValue<bool>(UpdateUnits);
            var scale = flow.GetValue<Vector3>(NewScale);
            // A missing troop ends the node before any data is created.
            if (troop == null)
            {
                return;
            }
            if (troop.Data == null)
            {
                troop.Data = ScriptableObject.CreateInstance<TroopData>();
            }
            if (troop.Data.TheHeroSaveData == null)
            {
                troop.Data.TheHeroSaveData = new HeroSaveData();
            }
            // With both flags false nothing is stored and no unit is touched, although missing
            // data objects are still created.
            if (isUpdateUnits)
            {
                // Written to both TroopData and the save data so the two copies hold the same
                // value.
                troop.Data.UnitScaler = scale;
                troop.Data.TheHeroSaveData.UnitScaler = scale;
            }
            if (isUpdateHero)
            {
                troop.Data.HeroScaler = scale;
                troop.Data.TheHeroSaveData.HeroScaler = scale;
            }
            foreach (var unit in troop.Units)
            {
                // The else-if skips heroes, so a hero keeps its scale when only the unit flag is
                // set.
                if (unit.IsHero && isUpdateHero)
                {
                    // Heroes use the hero prefab's scale; all other units use the unit prefab's
                    // scale.
                    unit.PunUpdateUnitScale(troop.Data.PrefabHero.transform.localScale, troop.Data.CalculatedHeroScaler);
                }
                else if (!unit.IsHero && isUpdateUnits)
                {
                    unit.PunUpdateUnitScale(troop.Data.PrefabTroopUnit.transform.localScale, troop.Data.CalculatedUnitScaler);
                }
            }
        }
    }
}
