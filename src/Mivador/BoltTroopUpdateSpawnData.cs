/*
 * A visual-script node that builds or edits a TroopSpawnData. DoAction calls GetSpawnData and
 * keeps the result in _lastSpawnData, which the output port returns, so the output is null until
 * the control port has run. An input not marked _Cache is never edited: a fresh cached instance is
 * built from its item instead. An input already marked _Cache is changed in place and returned.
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
    [UnitTitle("(Set)修改或创建Troop Spawn Data")]
    [UnitSubtitle("修改Troop Spawn Data数据，或创建新的Troop Spawn Data")]
    [IconType(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopUpdateSpawnData : BoltCustomSimpleUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLable("Spawn Data")]
        public ValueInput SpawnDataInput { get; private set; }

        [DoNotSerialize]
        [PortLable("单位数据(Custom Unit Data)")]
        public ValueInput CustomUnitData { get; private set; }
        [DoNotSerialize]
        [PortLable("英雄数据(Custom Hero Data)")]
        public ValueInput CustomHeroData { get; private set; }

        [DoNotSerialize]
        [PortLable("升级数据(Troop Upgrade Dat)")]
        public ValueInput UpgradeData { get; private set; }

        [DoNotSerialize]
        [PortLable("Spawn Data (Out)")]
        public ValueOutput SpawnDataOutput { get; private set; }

        /// <summary>
        /// Null before the first run, and set back to null by any run that fails.
        /// </summary>
        private TroopSpawnData _lastSpawnData;
        protected override void CustomDefinition()
        {
            SpawnDataInput = ValueInput<TroopSpawnData>("SpawnDataInput", null);
            CustomUnitData = ValueInput<CustomUnitDataItem>("CustomUnitData", null);
            CustomHeroData = ValueInput<CustomUnitDataItem>("CustomHeroData", null);
            UpgradeData = ValueInput<TroopUpgradeData>("UpgradeData", null);


            SpawnDataOutput = ValueOutput<TroopSpawnData>("SpawnDataOutput", (flow)=>
            {
                return _lastSpawnData;
            });
        }

        protected override void DoAction(Flow flow)
        {
            _lastSpawnData = GetSpawnData(flow);

        }

        protected TroopSpawnData GetSpawnData(Flow flow)
        {
            var _spawnInput = flow.GetValue<TroopSpawnData>(SpawnDataInput);
            var _unitData = flow.GetValue<CustomUnitDataItem>(CustomUnitData);
            var _heroData = flow.GetValue<CustomUnitDataItem>(CustomHeroData);
            var _upgradeData = flow.GetValue<TroopUpgradeData>(UpgradeData);

            // Without an input, both hero and unit data must be given. Otherwise an error is
            // logged and null is returned, which also clears the output.
            if (_spawnInput == null)
            {
                if (_heroData == null || _unitData == null)
                {
                    Debug.LogError("Either hero data or unit data is missing! Cannot create spawn data");
                    return null;
                }
            }
            var ans = _spawnInput;
            // _Cache marks instances this node created. Feeding the output back in edits that same
            // object, while an unmarked input is replaced by a new instance.
            if (ans == null || ans._Cache == false)
            {
                //create a new instance
                ans = ScriptableObject.CreateInstance<TroopSpawnData>();
                ans._Cache = true;
                if (_spawnInput != null)
                {
                    // Item gives a copy of an uncached asset's item, so the edits below don't reach
                    // the source asset's item.
                    ans._Item = _spawnInput.Item;
                }
                else
                {
                    ans._Item = new TroopSpawnDataItem();
                }
            }
            // Each part is overwritten only when its port gives a value; a null port keeps what
            // the item already had.
            if (_upgradeData != null)
            {
                ans.Item.UpgradeData = _upgradeData;
            }
            if (_unitData != null)
            {
                ans.Item.UnitData = _unitData;
            }
            if (_heroData != null)
            {
                ans.Item.HeroData = _heroData;
            }

            return ans;
        }
    }
}
