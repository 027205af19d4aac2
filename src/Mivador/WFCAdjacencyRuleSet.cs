/*
 * Asset holding rule set entries and rule names to hide, plus a static registry that merges every
 * such asset found under Resources "Tiles/DependencyList". The registry loads on the first read of
 * AllRuleset or AllHiddenRules, joining each asset's entries in load order, and later reads use
 * the cached lists. The name and thumbnail lists leave out hidden rule sets, while RuleByIndex and
 * RuleByName search the full list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Mivador
{
    [CreateAssetMenu(menuName = "Map Generation Properties/Rule set List")]
    public class WFCAdjacencyRuleSet : ScriptableObject
    {
        public List<AdjacencyRuleSetItem> ListRuleSet;
        public List<string> ListHiddenRules;
        static List<WFCAdjacencyRuleSet> LoadedRuleSet;

        /// <summary>
        /// Name order matches GetRuleSetThumbnail, since both skip the same hidden names, but
        /// positions can differ from RuleByIndex once anything is hidden: with A, B hidden and C,
        /// name index 1 is C while RuleByIndex(1) returns B.
        /// </summary>
        public static List<string> GetRuleNames()
        {
            List<string> result =new List<string>();
            List<string> hiddenRule = AllHiddenRules;
            if (AllRuleset != null)
            {
                for (int i = 0; i < AllRuleset.Count; i++)
                {
                    var name = AllRuleset[i]?.RuleSetName;
                    if (!hiddenRule.Contains(name))
                    {
                        result.Add(name);
                    }
                }
            }
            return result;
        }
        public static List<string> GetLocalizeRuleSet(List<string> ruleSet)
        {
            List<string> result = new List<string>();
            if (ruleSet != null)
            {
                for (int i = 0; i < ruleSet.Count; i++)
                {
                    // Each name becomes the key "Sandbox_Init_RuleSet_" plus the name, looked up
                    // in the "UI_Element" table, and the results keep the input order.
                    result.Add(LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "Sandbox_Init_RuleSet_" + ruleSet[i]));
                }
            }
            return result;
        }
        public static List<Sprite> GetRuleSetThumbnail()
        {
            List<Sprite> result = new List<Sprite>();
            List<string> hiddenRule = AllHiddenRules;
            if (AllRuleset != null)
            {
                for (int i = 0; i < AllRuleset.Count; i++)
                {
                    var name = AllRuleset[i]?.RuleSetName;
                    if (!hiddenRule.Contains(name))
                    {
                        result.Add(AllRuleset[i].SprThumbnail);
                    }
                }
            }
            return result;
        }
        public static AdjacencyRuleSetItem RuleByName(string name)
        {
            if (AllRuleset != null)
            {
                // Returns the first entry with exactly that name, or null if none matches.
                return AllRuleset.Find((i) => i.RuleSetName == name);
            }
            return null;
        }
        public static AdjacencyRuleSetItem RuleByIndex(int idx)
        {
            if (AllRuleset != null && idx > -1 && idx < AllRuleset.Count)
            {
                return AllRuleset[idx];
            }
            return null;
        }
        static List<AdjacencyRuleSetItem> _Cache;
        static List<string> _CacheHiddenRule;
        public static List<AdjacencyRuleSetItem> AllRuleset
        {
            get
            {
                if (LoadedRuleSet == null)
                {
                    Init();
                }
                return _Cache;
            }
        }
        public static List<string> AllHiddenRules
        {
            get
            {
                if (LoadedRuleSet == null)
                {
                    Init();
                }
                return _CacheHiddenRule;
            }
        }
        /// <summary>
        /// Calling this again reloads the assets and replaces both caches.
        /// </summary>
        public static void Init()
        {
            LoadedRuleSet = new List<WFCAdjacencyRuleSet>(Resources.LoadAll<WFCAdjacencyRuleSet>("Tiles/DependencyList"));
            _Cache = new List<AdjacencyRuleSetItem>();
            _CacheHiddenRule = new List<string>();
            foreach (WFCAdjacencyRuleSet ruleList in LoadedRuleSet)
            {
                _Cache.AddRange(ruleList.ListRuleSet);
            }
            foreach (WFCAdjacencyRuleSet ruleList in LoadedRuleSet)
            {
                _CacheHiddenRule.AddRange(ruleList.ListHiddenRules);
            }
        }
    }
}
