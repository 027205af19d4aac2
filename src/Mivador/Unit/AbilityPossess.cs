/*
 * Advanced-command ability that calls SwitchPossessMode on the current PlatformSpecificController
 * as soon as it is triggered, because it asks for no confirm UI.
 */
using LORVIRA;
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    public class AbilityPossess : TroopAbilityBase
    {
        public override bool RequireConfirmUI => false;

        public override TroopAbilityTypeEnum AbilityType { get => TroopAbilityTypeEnum.AdvancedCommand; set { } }

        public override string Description { get => LocalizedDataDescription(); set => DataDescription = value; }

        public override void OnTrigger(Troop t)
        {
            base.OnTrigger(t);
            var conc = CurrentBaseT<PlatformSpecificController>.current;
            // When no current controller exists, the trigger does nothing beyond the base
            // handling.
            if (conc)
            {
                conc.SwitchPossessMode();
            }
        }
    }
}
