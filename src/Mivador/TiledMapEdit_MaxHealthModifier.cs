/*
 * Tile property modifier that, on level load, sets MaxHP on a TroopUnitBuilding in this object's
 * children from a stored string. GetInitVal reports the current MaxHP as text, or "0" when there
 * is no such child. UpdateValue only checks for the child and sets nothing.
 */
using Mivador.Unit;
using UnityEngine;

namespace Mivador
{
    public class TiledMapEdit_MaxHealthModifier : MonoBehaviour, ITilePropertyModifier
    {
        /// <summary>
        /// Order -1 is lower than the troop spawner modifier's 0.
        /// </summary>
        public int ExecuteOrder => -1;

        public string ModifierKey { 
            get { return _ModiferKey; } 
            set { _ModiferKey = value; } 
        }

        public string _ModiferKey;

        public void UpdateValue(string val) { if (GetComponentInChildren<TroopUnitBuilding>() == null) { return; } }

        public void UpdateOnLevelLoad(string val) { 
            TroopUnitBuilding unitComp = GetComponentInChildren<TroopUnitBuilding>();
            if(unitComp == null) { return; }

            // Text that does not parse falls back to the child's current MaxHP, so "abc" with
            // MaxHP 50 leaves MaxHP at 50; the value 1 is used only when that text also fails to
            // parse.
            if (!int.TryParse(val, out int _value)) { 
                if(int.TryParse(GetInitVal(), out int initVal)) { _value = initVal; }
                else { _value = 1; }
            }

            unitComp.Health.MaxHP = Mathf.RoundToInt(_value);
        }

        public bool isNull() { return this == null; }

        public string GetInitVal() {
            TroopUnitBuilding unitComp = GetComponentInChildren<TroopUnitBuilding>();
            if (unitComp == null) { return "0"; }
            else { return unitComp.Health.MaxHP.ToString(); }
        }
    }
}
