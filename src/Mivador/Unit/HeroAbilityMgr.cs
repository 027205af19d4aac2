using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
namespace Mivador.Unit
{
    /// <summary>
    /// Stores hero abilities in sets keyed by a hero's unit type, with "Default" used for unknown
    /// keys. It picks random new abilities for a hero, counts the abilities for a key, and checks
    /// whether a hero's abilities include a given troop ability type. HeroAbilityDataLoader fills
    /// it through ClearData and AddData.
    /// </summary>
    public class HeroAbilityMgr : Singleton<HeroAbilityMgr>
    {
        private HeroAbilityMgr()
        {

        }
        public bool Init;
        Dictionary<string, HashSet<IHeroAbility>> _dict = new Dictionary<string, HashSet<IHeroAbility>>();

        /// <summary>
        /// Starts from a copy of the hero's abilities and removes those already unlocked. When an
        /// unlocked list exists, it also removes those whose prerequisites are unmet, then caps
        /// count at what remains. Example with count 5: one "Attribute" is picked, then up to
        /// min(2, 5 - 1) = 2 "Skill" entries, then the remaining slots from any type. A type with
        /// no entries left yields nothing, and the later passes fill the gap.
        /// </summary>
        public List<IHeroAbility> RandomSelect(HeroSaveData hero, int count)
        {
            var listTarget = new List<IHeroAbility>();
            if (hero == null || count <= 0)
            {
                return listTarget;
            }
            // HeroAbility returns a new list, so the RemoveAll calls below do not change the
            // stored sets.
            var listSource = HeroAbility(hero.UnitType);
            if (hero.ListHeroAbilityUnlocked != null)
            {
                foreach (var item in hero.ListHeroAbilityUnlocked)
                {
                    listSource.RemoveAll(e => e.AbilityName == item);
                }
                listSource.RemoveAll(e => !e.IsMatchPrerequisite(hero.ListHeroAbilityUnlocked));
            }
            count = Mathf.Min(count, listSource.Count);
            if (count == 0)
            {
                return listTarget;
            }


            // Each pick starts at a random index and walks forward, wrapping around, until it
            // finds an entry of the wanted type; an empty type accepts any entry. The chosen entry
            // moves from source to target, so it cannot be picked twice. If a full walk finds no
            // match, or the source is empty, the pass stops early.
            Action<List<IHeroAbility>, List<IHeroAbility>, string, int> action = (source, target, abilityType, selectCount) =>
            {
                for (int i = 0; i < selectCount; i++)
                {
                    var sourceCount = source.Count;
                    var newIndex = UnityEngine.Random.Range(0, sourceCount);
                    bool found = false;
                    for (int j = 0; j < sourceCount; j++)
                    {

                        if (string.IsNullOrEmpty(abilityType) || source[newIndex].AbilityType == abilityType)
                        {
                            target.Add(source[newIndex]);
                            source.RemoveAt(newIndex);
                            found = true;
                            break;
                        }
                        newIndex = (newIndex + 1) % sourceCount;
                    }
                    if (!found)
                    {
                        break;
                    }
                }
            };

            // Typed picks are capped by count, so the result is never longer than count.
            action(listSource, listTarget, "Attribute", Mathf.Min(1, count));
            // The cap counts Attribute picks already made, so a failed Attribute pick leaves room
            // for a second Skill here.
            action(listSource, listTarget, "Skill", Mathf.Min(2, count - listTarget.Count));

            count = count - listTarget.Count;

            if (count > 0)
            {
                action(listSource, listTarget, string.Empty, count);
            }
            





            return listTarget;
        }

        /// <summary>
        /// Unknown or empty keys count the "Default" set, and the result is 0 if that set was never
        /// added.
        /// </summary>
        public int HeroAbilityTotalCount(string key)
        {
            if (string.IsNullOrEmpty(key)||!_dict.ContainsKey(key))
            {
                key = "Default";
            }
            var result = 0;
            HashSet<IHeroAbility> value = null;
            _dict.TryGetValue(key, out value);
            if (value != null)
            {
                result = value.Count;
            }
            return result;
        }

        /// <summary>
        /// Returns a new list each time, with the same fallback to "Default", or an empty list if
        /// there is no such set.
        /// </summary>
        public List<IHeroAbility> HeroAbility(string key)
        {
            if (string.IsNullOrEmpty(key) || !_dict.ContainsKey(key))
            {
                key = "Default";
            }
            HashSet<IHeroAbility> value = null;
            List<IHeroAbility> result = new List<IHeroAbility>();
            _dict.TryGetValue(key, out value);
            if (value != null)
            {
                result.AddRange(value);
            }
            return result;
        }


        /// <summary>
        /// Each ability name is looked up in the current AbilityMgr, and the result is true as soon
        /// as one of the found troop abilities has the type abType. With no current AbilityMgr it
        /// returns false.
        /// </summary>
        public bool HeroHasAbility(string HeroKey, TroopAbilityBase.TroopAbilityTypeEnum abType)
        {

            List<IHeroAbility> letAbs = HeroAbility(HeroKey);

            if (letAbs == null || letAbs.Count == 0)
            {
                return false;
            }

            if (null == CurrentBaseT<AbilityMgr>.current)
            {
                return false;
            }
            bool result = false;
            foreach (var iter in letAbs)
            {
                TroopAbilityBase ab = CurrentBaseT<AbilityMgr>.current.AbilityByName(iter.AbilityName);
                if (null != ab && ab.AbilityType == abType)
                {
                    result = true;
                    break;
                }
            }

            return result;
        }
        /// <summary>
        /// Adds to any set already stored under the key, not replacing it, and copies values into a
        /// set this manager owns. Empty keys and null values are ignored.
        /// </summary>
        public void AddData(string key, HashSet<IHeroAbility> values)
        {
            if (string.IsNullOrEmpty(key) || values == null)
            {
                return;
            }
            HashSet<IHeroAbility> value = null;
            _dict.TryGetValue(key, out value);
            if (value == null)
            {
                value = new HashSet<IHeroAbility>();
                _dict[key] = value;
            }
            value.UnionWith(values);
        }

        /// <summary>
        /// Replaces the dictionary instead of clearing it, so lists already returned by HeroAbility
        /// are not affected.
        /// </summary>
        public void ClearData()
        {
            _dict = new Dictionary<string, HashSet<IHeroAbility>>();
        }
    }
}
