/*
 * Holds one battle behaviour for a troop unit plus two registries of custom attack handlers. Awake
 * resolves the Default object, falling back to the first child when the Inspector field is empty,
 * and caches the ITroopUnitBattle found on it or its descendants. StartBattle, ForceStartBattle
 * and StopBattle forward to that cached behaviour and do nothing when none was found. One list
 * holds ordinary attack handlers and the other building attack handlers; they change only through
 * the Add and Remove methods and are read back as enumerables.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Mivador
{
    namespace Unit
    {
        public sealed class TroopUnitBattleMgr : MonoBehaviour
        {
            private List<ITroopUnitBattleAttackCustom> _listCustomBattleAttack = new List<ITroopUnitBattleAttackCustom>();
            private List<ITroopUnitBattleAttackCustom> _listCustomBattleAttackBuilding = new List<ITroopUnitBattleAttackCustom>();

            [Header("if null, use first child as default")]
            [SerializeField] GameObject Default;

            /// <summary>
            /// Assigned only in Awake, so the battle behaviour stays fixed for the life of this
            /// component; it is null when Default is missing or holds no ITroopUnitBattle.
            /// </summary>
            ITroopUnitBattle _currentBattle;

            public ITroopUnitBattle CurrentBattle
            {
                get { return _currentBattle; }
            }
            /// <summary>
            /// Returns the live list, so adding or removing a handler while a caller enumerates it
            /// invalidates that enumerator.
            /// </summary>
            public IEnumerable<ITroopUnitBattleAttackCustom> ListAttackCustom
            {
                get { return _listCustomBattleAttack; }
            }
            public IEnumerable<ITroopUnitBattleAttackCustom> listAttackBuildingCustom
            {
                get { return _listCustomBattleAttackBuilding; }
            }

            public void StartBattle()
            {
                _currentBattle?.StartBattle();
            }

            public void ForceStartBattle()
            {
                _currentBattle?.ForceStartBattle();
            }

            public void StopBattle(bool disableGameObject)
            {
                _currentBattle?.StopBattle(disableGameObject);
            }

            /// <summary>
            /// Deactivates this GameObject, and Default with it, without calling StopBattle first.
            /// </summary>
            public void StopMgr()
            {
                gameObject.SetActive(false);
            }

            /// <summary>
            /// Null is ignored and nothing stops the same handler from being added twice; each
            /// Remove call then drops only one copy.
            /// </summary>
            public void AddCustomBattleAttack(ITroopUnitBattleAttackCustom custom)
            {
                if (null != custom)
                {
                    _listCustomBattleAttack.Add(custom);
                }
            }

            public void RemoveCustomBattleAttack(ITroopUnitBattleAttackCustom custom)
            {
                if (null != custom)
                {
                    _listCustomBattleAttack.Remove(custom);
                }
            }

            public void AddCustomBattleAttackBuilding(ITroopUnitBattleAttackCustom custom)
            {
                if (null != custom)
                {
                    _listCustomBattleAttackBuilding.Add(custom);
                }
            }

            public void RemoveCustomBattleAttackBuilding(ITroopUnitBattleAttackCustom custom)
            {
                if (null != custom)
                {
                    _listCustomBattleAttackBuilding.Remove(custom);
                }
            }

            void Awake()
            {
                // With no children, Default stays null and every forwarding call does nothing.
                if (null == Default)
                {
                    Default = (transform.childCount > 0) ? transform.GetChild(0).gameObject : null;
                }

                // * 获取组件
                _currentBattle = (null != Default) ? Default.GetComponentInChildren<ITroopUnitBattle>() : null;
            }
        }
    }
}
