using LORVIRA;
using SonicBloom.Koreo;
using UnityEngine;

namespace Mivador.Unit
{
    /// <summary>
    /// Passive that cuts knock-back distance; 0.75 takes 75 percent off the distance.
    /// </summary>
    public class AbilityResistKnockBack : TroopAbilityPassiveBase
    {
        public const string KeyAbilityResistKnockBack = "KeyAbilityResistKnockBack";

        [Header("是否仅对队长有效")]
        public bool CaptainOnly = false;

        [Header("击退距离减少百分比。例如 0.75 表示减少 75% ")]
        public float Value = 0.75f;

        protected override object[] GetDescriptionParams()
        {
            return new object[] {
                Value * 100f
            };
        }
        public override void OnTroopUnitsReady(Troop t)
        {
            base.OnTroopUnitsReady(t);
            if(null == t) {
                return;
            }
            if(CaptainOnly)
            {
                // Units[0] is taken as the captain; an empty unit list would throw here.
                t.Units[0].AddProperty(KeyAbilityResistKnockBack, Value);
            }
            else {
                foreach(var tu in t.Units)
                {
                    // A unit that already has the key keeps its own value, so the first source
                    // applied wins.
                    if(!tu.ContainProperty(KeyAbilityResistKnockBack))
                    {
                        tu.AddProperty(KeyAbilityResistKnockBack, Value);
                    }
                }
            }
        }
    }
}
