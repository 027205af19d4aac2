/*
 * Debug helper that scales one TroopUnitBattleBase's attack interval and stalemate distance from
 * the values captured in Awake. Keypad plus applies the y factors and keypad minus the x factors,
 * and InverseBoost swaps the two keys. Each press multiplies the stored originals, so repeated
 * presses don't compound.
 */
using UnityEngine;
using Mivador;
using Mivador.Unit;

namespace LORVIRA.Temporary
{
    public class Temp_BoostBattle : MonoBehaviour
    {
        [SerializeField]
        Vector2 AtkIntervalFix = new Vector2(2.5f, 1);
        [SerializeField]
        Vector2 StalemateDistanceFix = new Vector2(0.75f, 1);

        [SerializeField]
        TroopUnitBattleBase BoostBattle;
        [SerializeField]
        bool InverseBoost;

        /// <summary>
        /// Captured once in Awake. Every later setting is computed from these, never from the
        /// current values.
        /// </summary>
        float org_atk_interval;
        Vector2 org_stalemate_distance;

        void Awake()
        {
            org_atk_interval = BoostBattle.AttackInterval;
            org_stalemate_distance = BoostBattle.StalemateDistance;
        }

        protected void BoostTroopUnitBattle()
        {
            BoostBattle.AttackInterval = org_atk_interval * AtkIntervalFix.y;
            BoostBattle.StalemateDistance = org_stalemate_distance * StalemateDistanceFix.y;
        }
        protected void DeBoostTroopUnitBattle()
        {
            BoostBattle.AttackInterval = org_atk_interval * AtkIntervalFix.x;
            BoostBattle.StalemateDistance = org_stalemate_distance * StalemateDistanceFix.x;
        }

        void Update()
        {
            if (BoostBattle == null)
            {
                // Disabling the component stops Update from running on later frames.
                enabled = false;
            }

            if (Input.GetKeyDown(KeyCode.KeypadPlus))
            {
                if (InverseBoost)
                {
                    DeBoostTroopUnitBattle();
                }
                else
                {
                    BoostTroopUnitBattle();
                }
            }

            if (Input.GetKeyDown(KeyCode.KeypadMinus))
            {
                if (InverseBoost)
                {
                    BoostTroopUnitBattle();
                }
                else
                {
                    DeBoostTroopUnitBattle();
                }
            }
        }
    }
}
