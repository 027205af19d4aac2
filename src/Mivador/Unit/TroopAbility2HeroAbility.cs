/*
 * Wraps a troop ability so it can be offered as a hero ability. It has no prerequisites, does
 * nothing when triggered, and reports the type "Skill", so RandomSelect's Skill pass picks it.
 */
using UnityEngine;
using System.Collections.Generic;
namespace Mivador.Unit
{
    public class TroopAbility2HeroAbility:IHeroAbility
    {
        public string AbilityName { get; set; }

        public bool IsMatchPrerequisite(IList<string> listExist)
        {
            return true;
        }

        public void OnTrigger(HeroSaveData hero)
        {
            
        }

        public Sprite Icon { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string AbilityType { get { return "Skill"; } }
    }
}
