/*
 * A base component for a hero ability that lives on its own GameObject. Its name is the
 * GameObject's name, and it always reports the type "Attribute". Other abilities are required by
 * listing their GameObjects in ListPrerequisite. HeroAbilityMgr uses the prerequisite check and
 * the type to filter and group random picks.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Mivador.Unit
{

    public class HeroAbilityBase : MonoBehaviour,IHeroAbility
    {
        public List<GameObject> ListPrerequisite = new List<GameObject>();
        public Sprite DataIcon;
        public string DataTitle;
        public string DataDescription;

        /// <summary>
        /// Every prerequisite's GameObject name must appear in listExist. Example: prerequisites A
        /// and B with listExist [A] leave {B} and return false. An empty prerequisite list, or a
        /// null listExist, returns true.
        /// </summary>
        public virtual bool IsMatchPrerequisite(IList<string> listExist)
        {
            if (listExist == null)
            {
                return true;
            }
            var listExpected = new List<string>();
            ListPrerequisite.ForEach(e => { listExpected.Add(e.name); });
            var except = listExpected.Except(listExist).ToList();
            return except == null || except.Count == 0;
        }

        public virtual void OnTrigger(HeroSaveData hero)
        {
            
        }

        /// <summary>
        /// The setter discards its value, so the name always follows the GameObject.
        /// </summary>
        public string AbilityName { get { return gameObject.name; } set { } }
        public virtual Sprite Icon { get { return DataIcon; } set { DataIcon = value; } }
        public virtual string Title { get { return DataTitle; } set { DataTitle = value; } }
        public virtual string Description { get { return DataDescription; } set { DataDescription = value; } }
        /// <summary>
        /// Counted by the "Attribute" pass of HeroAbilityMgr.RandomSelect.
        /// </summary>
        public virtual string AbilityType { get { return "Attribute"; } }
    }
}
