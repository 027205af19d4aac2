/*
 * Hero ability with display data and a type, triggered with a hero's save data, and able to check
 * prerequisites against a list of existing names.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit {
    public interface IHeroAbility {
        string AbilityName { get; set; }
        void OnTrigger(HeroSaveData hero);

        Sprite Icon { get; set; }

        string Title { get; set; }

        string Description { get; set; }
        bool IsMatchPrerequisite(IList<string> listExist);
        string AbilityType { get; }

    }
}
