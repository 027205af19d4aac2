/*
 * Fills HeroAbilityMgr when this component wakes up. The abilities in ListHeroCommonAbility are
 * stored under "Default". Each keyed entry is stored as the common abilities plus its own. For
 * each GameObject in an entry's list, a TroopAbilityBase found under it is wrapped as a
 * TroopAbility2HeroAbility if it needs unlocking, and a HeroAbilityBase found under it is added as
 * is.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Mivador.Unit
{
    public class HeroAbilityDataLoader : MonoBehaviour
    {
        public List<HeroAbilityBase> ListHeroCommonAbility = new List<HeroAbilityBase>();

        public List<HeroAbilityDataLoaderItem> ListHeroSpecificAbility = new List<HeroAbilityDataLoaderItem>();



        void Awake()
        {
            // Clearing first means that waking this loader again rebuilds the data from scratch
            // instead of adding to it.
            Singleton<HeroAbilityMgr>.shared.ClearData();
            Singleton<HeroAbilityMgr>.shared.Init = true;

            // One set is reused for every key. That is safe because AddData copies the entries
            // into a set of its own, so clearing and refilling this one for the next key leaves
            // earlier keys unchanged.
            var common = new HashSet<IHeroAbility>(ListHeroCommonAbility);
            Singleton<HeroAbilityMgr>.shared.AddData("Default", common);
            foreach (var item in ListHeroSpecificAbility)
            {
                // Entries with an empty key are skipped.
                if (!string.IsNullOrEmpty(item.Key))
                {
                    common.Clear();
                    common.UnionWith(ListHeroCommonAbility);
                    foreach (var ability in item.ListAbility)
                    {
                        var ta = ability.GetComponentInChildren<TroopAbilityBase>();
                        if (ta != null)
                        {
                            // A troop ability with no unlock requirement is skipped, but the same
                            // GameObject can still add a HeroAbilityBase below.
                            if (!ta.NeedUnlock)
                            {
                                continue;
                            }
                            // The wrapper takes its name from the GameObject, not from the troop
                            // ability component. HeroAbilityMgr.HeroHasAbility later looks the
                            // troop ability up again by that name.
                            var new_ha = new TroopAbility2HeroAbility();
                            new_ha.AbilityName = ability.name;
                            new_ha.Title = ta.LocalizedDataTitle();
                            new_ha.Description = ta.LocalizedDataDescription();
                            new_ha.Icon = ta.DataUIIcon;
                            common.Add(new_ha);
                        }


                        var ha = ability.GetComponentInChildren<HeroAbilityBase>();
                        if (ha != null)
                        {
                            common.Add(ha);
                        }

                    }

                    Singleton<HeroAbilityMgr>.shared.AddData(item.Key, common);
                }
            }
        }


        [System.Serializable]
        public class HeroAbilityDataLoaderItem
        {
            public string Key;
            public List<GameObject> ListAbility = new List<GameObject>();
            public List<GameObject> ListAbilityExclude = new List<GameObject>();
        }
    }
}
