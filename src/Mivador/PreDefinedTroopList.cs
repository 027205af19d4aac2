/*
 * Lists preset troop spawn configs with a maximum count each, as a ScriptableObject asset.
 * UpdateTroopData walks every entry and replaces its initialized unit and hero overrides with
 * fresh copies of the units held by CustomUnitListLoader, matched by UnitID.
 */
using Mivador.Unit;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    /// <summary>
    /// 单位预设列表，可被用于单位管理器中的选择。
    /// </summary>
    [CreateAssetMenu(menuName ="Utilities/Troop List")]
    public class PreDefinedTroopList : ScriptableObject
    {
        public List<ItemDefinedTroop> _AllTroops;


        public void UpdateTroopData()
        {
            foreach (var i in _AllTroops)
            {
                i.UpdateTroopUnitData();
            }
        }


        [System.Serializable]
        public class ItemDefinedTroop
        {
            public WFCTroopSpawnConfig _Troop;
            public int MaxCount;
            /// <summary>
            /// The parameterless constructor leaves MaxCount at 0, while the other constructor
            /// defaults it to -1.
            /// </summary>
            public ItemDefinedTroop()
            {
            }
            public ItemDefinedTroop(WFCTroopSpawnConfig troop, int count = -1)
            {
                this._Troop = troop;
                MaxCount = count;
            }

            /// <summary>
            /// 从CustomUnitListLoader中刷新单位数据
            /// </summary>
            public void UpdateTroopUnitData()
            {
                if (_Troop == null)
                {
                    return;
                }
                // With no loader present, the entry keeps its current data.
                var loader = CustomUnitListLoader.current;
                if (loader != null)
                {
                    if (_Troop.OverrideUnitData != null && _Troop.OverrideUnitData._Init)
                    {
                        // 刷新本地文件单位数据
                        var cData = loader.GetUnit(_Troop.OverrideUnitData.UnitID);
                        // Only overrides marked initialized are refreshed, and an ID the loader
                        // does not know leaves the old data in place; the loaded unit is
                        // duplicated so later edits to the entry do not change the loader's copy.
                        if (cData != null)
                        {
                            _Troop.OverrideUnitData = cData.Duplicate();
                        }
                    }
                    if (_Troop.OverrideHeroData != null && _Troop.OverrideHeroData._Init)
                    {
                        // 刷新本地文件单位数据
                        var cData = loader.GetUnit(_Troop.OverrideHeroData.UnitID);
                        if (cData != null)
                        {
                            _Troop.OverrideHeroData = cData.Duplicate();
                        }
                    }
                }

            }
        }
    }
}
