/*
 * Visual-scripting node that, when triggered, passes a list of ammo integers to the Artillery of a
 * troop unit's child battle-range component. It then continues through Out.
 */
using Mivador;
using System.Linq;

namespace Unity.VisualScripting
{
    public class BoltSetAmmo : Unit
    {
        public ControlInput In;
        public ControlOutput Out;

        [DoNotSerialize]
        public ValueInput TroopUnit;

        [DoNotSerialize]
        public ValueInput AmmoArray;

        protected override void Definition()
        {
            In = ControlInput("In", flow =>
            {
                var troopUnit = flow.GetValue<UnityEngine.GameObject>(this.TroopUnit);
                // A null or destroyed GameObject skips the update, but flow still leaves through
                // Out.
                if (troopUnit)
                {
                    var ammoArray = flow.GetValue<AotList>(this.AmmoArray);
                    var troopUnitBattleRange = troopUnit.GetComponentInChildren<Mivador.Unit.TroopUnitBattleRange>();
                    if (troopUnitBattleRange)
                    {
                        // Cast<int> is lazy, so a non-int entry throws only when the sequence is
                        // enumerated.
                        troopUnitBattleRange.Artillery.SyncAmmo(ammoArray.Cast<int>());
                    }
                }
                return Out;
            });

            Out = ControlOutput("Out");

            TroopUnit = ValueInput<UnityEngine.GameObject>("TroopUnit");
            AmmoArray = ValueInput<AotList>("AmmoArray");
        }
    }
}
