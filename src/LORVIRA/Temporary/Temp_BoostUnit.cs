/*
 * Debug helper that switches one TroopUnit between two preset values of damage, knockdown ratio
 * and knockdown resistance when keypad plus or minus is pressed. The values are written directly,
 * so the unit's own settings are overwritten. InverseBoost swaps which key applies which preset.
 */
using UnityEngine;
using Mivador;
using Mivador.Unit;

namespace LORVIRA.Temporary
{
    public class Temp_BoostUnit : MonoBehaviour
    {
        [SerializeField]
        Vector2 Atk = new Vector2(50, 300);
        [SerializeField]
        Vector2 KnockDown = new Vector2(0, 6);
        [SerializeField]
        Vector2 KnockDownRes = new Vector2(0, 999);

        [SerializeField]
        TroopUnit BoostUnit;
        [SerializeField]
        bool InverseBoost;

        protected void BoostTroopUnit()
        {
            BoostUnit.DefaultDamage = Atk.y;
            BoostUnit.KnockDownRatio = KnockDown.y;
            BoostUnit.ResistranceKnockDownRatio = KnockDownRes.y;
        }
        protected void DeBoostTroopUnit()
        {
            BoostUnit.DefaultDamage = Atk.x;
            BoostUnit.KnockDownRatio = KnockDown.x;
            BoostUnit.ResistranceKnockDownRatio = KnockDownRes.x;
        }

        void Update()
        {
            if (BoostUnit == null)
            {
                enabled = false;
            }

            if (Input.GetKeyDown(KeyCode.KeypadPlus))
            {
                if (InverseBoost)
                {
                    DeBoostTroopUnit();
                }
                else
                {
                    BoostTroopUnit();
                }
            }

            if (Input.GetKeyDown(KeyCode.KeypadMinus))
            {
                if (InverseBoost)
                {
                    BoostTroopUnit();
                }
                else
                {
                    DeBoostTroopUnit();
                }
            }
        }
    }
}
