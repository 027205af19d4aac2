/*
 * Reads a health fraction given as a string for a tile property. UpdateValue shows the building
 * replacement whose health range contains the fraction. UpdateOnLevelLoad sets the building's HP
 * to that fraction of MaxHP and passes the new HP to the building's update call. When the input
 * cannot be parsed, both methods use GetInitVal, which gives 1, meaning full health.
 */
using UnityEngine;
using Mivador.Unit;

namespace Mivador
{
    public class TiledMapEdit_HealthPercentModifier : MonoBehaviour,ITilePropertyModifier
    {
        public string _ModiferKey;
        public int ExecuteOrder
        {
            get { return 0; }
        }

        public string ModifierKey
        {
            get
            {
                return _ModiferKey;
            }
            set
            {
                _ModiferKey = value;
            }
        }

        public void UpdateValue(string val)
        {
            // Without a TroopUnitBuilding in the children, the value is ignored.
            var building = GetComponentInChildren<Mivador.Unit.TroopUnitBuilding>();
            if (building == null)
            {
                return;
            }

            if (!float.TryParse(val, out var value))
            {
                if (float.TryParse(GetInitVal(), out var defaultValue))
                {
                    value = defaultValue;
                }
                else
                {
                    value = 1;
                }
            }

            foreach (var item in building.ListReplacement)
            {
                var max = item.HealthPercentMax;
                var min = item.HealthPercentMin;
                // A replacement is active when min < value <= max. For example, with 0.5 the range
                // (0.3, 0.6] is shown and (0.5, 1] is not.
                item.Building.SetActive(value <= max && value > min);
            }
        }
        public void UpdateOnLevelLoad(string val)
        {
            var building = GetComponentInChildren<Mivador.Unit.TroopUnitBuilding>();
            if (building == null)
            {
                return;
            }

            if (!float.TryParse(val, out var value))
            {
                if (float.TryParse(GetInitVal(), out var defaultValue))
                {
                    value = defaultValue;
                }
                else
                {
                    value = 1;
                }
            }

            //設置血量
            building.Health.HP = Mathf.RoundToInt(building.Health.MaxHP * value);

            // The HP above is MaxHP times the fraction, rounded: MaxHP 200 and 0.25 give 50. That
            // HP is then passed to PunRPCUpdateBuildingHealth.
            building.PunRPCUpdateBuildingHealth(0, building.Health.HP, Vector3.zero);
        }
        public string GetInitVal()
        {
            // This string is parsed back to 1 whenever the given value cannot be parsed.
            return 1.ToString();
        }

        public bool isNull()
        {
            // Unity's overloaded == makes this true once the component has been destroyed, not
            // only for a real null reference.
            return this == null;
        }

    }

}
