/*
 * Highlights troop units while they are inside this object's trigger. OnTriggerEnter admits living
 * units, chosen by ShouldChooseThisTroopUnit or, by default, non-building units of another team
 * (any team when IncludePlayer is set). It records them in _listTu and turns on their highlight,
 * or applies a tint when they have no TroopUnitColor. Update reasserts the highlight each frame
 * for living tracked units, and OnTriggerExit and OnDisable undo the effect and drop units from
 * the set.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Mivador.Unit;

namespace Mivador.Core
{
    /// <summary>
    /// 使得进入的英雄变的明亮
    /// </summary>
    public class UnitEffect_HightWhenEnteringTrigger : MonoBehaviour
    {
        public System.Action OnInvisible;
        public System.Action OnVisible;
        public bool IncludePlayer = false;

        [System.NonSerialized]
        public string OwnerID;

        [System.NonSerialized]
        public string Filter;

        /// <summary>
        /// 使用该函数进行部队选择，而非默认的玩家玩家是否为玩家
        /// </summary>
        public Func<TroopUnit, bool> ShouldChooseThisTroopUnit;

        /// <summary>
        /// A set, so a unit entering through several colliders is tracked once.
        /// </summary>
        [System.NonSerialized] public HashSet<TroopUnit> _listTu = new HashSet<TroopUnit>();

        private void Update()
        {
            // Update looks the color up with GetComponentInChildren, while enter and exit use the
            // unit's TroopUnitColor property.
            foreach (var unit in _listTu)
            {
                if (null != unit && unit.IsUnitAlive)
                {
                    var color = unit.GetComponentInChildren<TroopUnitColor>();
                    if (null != color)
                    {
                        if (string.IsNullOrEmpty(Filter))
                        {
                            color.UnitHighlight = true;
                        }
                        else
                        {
                            // With a Filter, the highlight is on only while the current battle's
                            // type name equals Filter, and is set off every frame otherwise.
                            color.UnitHighlight = unit.BattleMgr.CurrentBattle.GetType().Name == Filter;
                        }
                    }
                }
            }
        }
        private void OnTriggerEnter(Collider other)
        {
            bool allowed = false;
            var unit = other.GetComponentInParent<TroopUnit>();
            if (null != unit && unit.IsUnitAlive)
            {
                // A custom predicate bypasses both the team test and the building exclusion below.
                if (ShouldChooseThisTroopUnit != null)
                {
                    allowed = ShouldChooseThisTroopUnit(unit);
                }
                else if(IncludePlayer || (TroopTeamMgr.GetTeamByGroupID(unit.GroupID) !=
                      TroopTeamMgr.GetTeamByGroupID(Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID)))
                {
                    if (!unit.IsBuilding && !unit.IsImmortalBuilding)
                    {
                        allowed = true;
                    }

                }
                
                if (allowed)
                {
                    _listTu.Add(unit);
                    var color = unit.TroopUnitColor;
                    if (color == null)
                    {
                        // Units without a TroopUnitColor get a tint of 0.2 white instead, but are
                        // still tracked so that exit and disable can stop the tint.
                        unit.StartTint(Color.white * 0.2f);
                        return;
                    }
                    color.UnitHighlight = true;
                }
            }
                
        }

        private void OnTriggerExit(Collider other)
        {
            var unit = other.GetComponentInParent<TroopUnit>();
            // Units that were never admitted are ignored, so exit never undoes another component's
            // highlight.
            if (null != unit && _listTu.Contains(unit))
            {
                var color = unit.TroopUnitColor;
                if (color == null)
                {
                    unit.StopTint();
                    
                }
                else
                {
                    color.UnitHighlight = false;
                }
                _listTu.Remove(unit);
            }
        }

        private void OnEnable()
        {
            OnVisible?.Invoke();
        }
        /// <summary>
        /// Dead units are skipped when reverting, but the set is cleared in every case.
        /// </summary>
        private void OnDisable()
        {
            OnInvisible?.Invoke();
            foreach (var unit in _listTu)
            {
                if(unit == null)
                    continue;
                if (unit.IsUnitAlive)
                {
                    var color = unit.TroopUnitColor;
                    if (color == null)
                    {
                        unit.StopTint();
                    }
                    else
                    {
                        color.UnitHighlight = false;
                    }
                    
                }
            }
            _listTu.Clear();
        }
    }
}
