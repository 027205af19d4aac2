/*
 * A tabbed picker that lists abilities for the AbilitySaveData being edited and writes the chosen
 * ability's name and ID back into that save data. Each ability is sorted into a panel by its type
 * and restore flag. Init runs once, building the key-to-panel and type-to-panel maps and wiring
 * the tab toggles. Load empties every panel into per-panel pools, then reuses or creates one item
 * per valid ability. Items are tracked both per panel and in the shared DictAbilityItem keyed by
 * ability name. OnSelectAbility uses that map to unselect the previous choice before updating ASD
 * and raising ActionOnUpdateSelector.
 */
using System;
using System.Collections.Generic;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapEditAIManagement_AbilitySelector : MonoBehaviour
    {
        /// <summary>
        /// The configuration of one tab: which ability types it accepts, whether restorable ("0")
        /// and non-restorable ("1") variants count, and where its items and placeholder live.
        /// </summary>
        [Serializable]
        public class ItemAbilityPanel
        {
            public string                  AbilityKey;
            public Toggle                  Tog;
            public List<TroopAbilityBase.TroopAbilityTypeEnum> AbilityFilter;
            public bool                    IncludeCanRestore;
            public bool                    IncludeCannotRestore;
            public GameObject           PrefabAbilityItem;
            public GameObject           Placeholder;
            public ScrollRect           ScrollAbilityContainer;

            /// <summary>
            /// A pool of hidden items for reuse; Init recreates it when Unity leaves it null.
            /// </summary>
            [NonSerialized] public Stack<UI_UnitManagement_AbilityItem> empiedAbility = new Stack<UI_UnitManagement_AbilityItem>();
            /// <summary>
            /// The items this panel currently shows, keyed by ability name.
            /// </summary>
            [NonSerialized] public Dictionary<string, UI_UnitManagement_AbilityItem> DictAbilityItem = new Dictionary<string, UI_UnitManagement_AbilityItem>();
        }

        public List<ItemAbilityPanel> ListPanels;

        [HideInInspector] public AbilitySaveData ASD;

        public Action<AbilitySaveData> ActionOnUpdateSelector;

        private Dictionary<string, ItemAbilityPanel> DictCache = new Dictionary<string, ItemAbilityPanel>();
        /// <summary>
        /// Maps a type name plus a restore suffix to a panel's AbilityKey. For example,
        /// ActiveAbility in a panel with both flags set yields "ActiveAbility0" and
        /// "ActiveAbility1". If two panels claim the same type and suffix, the later one in
        /// ListPanels wins.
        /// </summary>
        private Dictionary<string, string> DictAbilityTypeMatch = new Dictionary<string, string>();
        /// <summary>
        /// The union of all panels' items, which OnSelectAbility uses to find and unselect the
        /// previously saved ability.
        /// </summary>
        public Dictionary<string, UI_UnitManagement_AbilityItem> DictAbilityItem = new Dictionary<string, UI_UnitManagement_AbilityItem>();

        /// <summary>
        /// Guards Init, which both Awake and Load call, so the maps exist whichever runs first.
        /// </summary>
        private bool _init;

        private void Init()
        {
            if (_init)
            {
                return;
            }

            if (DictAbilityTypeMatch == null)
            {
                DictAbilityTypeMatch = new Dictionary<string, string>();
            }
            if (DictCache == null)
            {
                DictCache = new Dictionary<string, ItemAbilityPanel>();
            }

            foreach (ItemAbilityPanel p in ListPanels)
            {
                // With duplicate AbilityKeys, the later panel replaces the earlier one here.
                DictCache[p.AbilityKey] = p;
                if (p.empiedAbility == null)
                {
                    p.empiedAbility = new Stack<UI_UnitManagement_AbilityItem>();
                }
                if (p.DictAbilityItem == null)
                {
                    p.DictAbilityItem = new Dictionary<string, UI_UnitManagement_AbilityItem>();
                }
                foreach (TroopAbilityBase.TroopAbilityTypeEnum t in p.AbilityFilter)
                {
                    if (p.IncludeCanRestore)
                    {
                        DictAbilityTypeMatch[t.ToString() + "0"] = p.AbilityKey;
                    }
                    if (p.IncludeCannotRestore)
                    {
                        DictAbilityTypeMatch[t.ToString() + "1"] = p.AbilityKey;
                    }
                }
                if (p.Tog != null)
                {
                    // Each foreach iteration has its own p, so every listener reports its own
                    // panel's key.
                    p.Tog.onValueChanged.AddListener(
                        delegate(bool isOn)
                        {
                            OnSelectTab(p.AbilityKey, isOn);
                        }
                    );
                }
            }

            // Turning on only the first panel that has a toggle makes it the initially selected
            // tab.
            foreach (ItemAbilityPanel p in ListPanels)
            {
                if (p.Tog != null)
                {
                    p.Tog.isOn = true;
                    break;
                }
            }

            _init = true;
        }

        private void Awake()
        {
            Init();
        }

        private void RecollectAbility(string panelKey, UI_UnitManagement_AbilityItem item)
        {
            if (item == null)
            {
                return;
            }
            // The item is hidden and returned to its panel's pool; with an unknown panel key it is
            // destroyed instead.
            item.GORoot.SetActive(false);
            ItemAbilityPanel p;
            if (DictCache.TryGetValue(panelKey, out p))
            {
                p.empiedAbility.Push(item);
            }
            else
            {
                Destroy(item.gameObject);
            }
        }

        private GameObject GetNewPrefabAbility(string panelKey)
        {
            ItemAbilityPanel p;
            if (DictCache.TryGetValue(panelKey, out p))
            {
                UI_UnitManagement_AbilityItem item;
                if (p.empiedAbility.TryPop(out item))
                {
                    // A reused item is moved to the end so display order follows the order of
                    // listValidAbilities within a panel.
                    item.GORoot.transform.SetAsLastSibling();
                    if (p.Placeholder != null)
                    {
                        p.Placeholder.SetActive(false);
                    }
                    return item.GORoot;
                }
                else
                {
                    Transform container = transform;
                    if (p.ScrollAbilityContainer != null)
                    {
                        // New items go under the panel's scroll content, or under this selector
                        // when the panel has no ScrollRect.
                        container = p.ScrollAbilityContainer.content;
                    }
                    if (p.Placeholder != null)
                    {
                        p.Placeholder.SetActive(false);
                    }
                    return Instantiate(p.PrefabAbilityItem, container);
                }
            }
            // Returns null for a panel key not in DictCache.
            return null;
        }

        private void ClearAbilityList(string panelKey)
        {
            ItemAbilityPanel p;
            if (DictCache.TryGetValue(panelKey, out p))
            {
                if (p.DictAbilityItem != null)
                {
                    foreach (UI_UnitManagement_AbilityItem item in p.DictAbilityItem.Values)
                    {
                        RecollectAbility(panelKey, item);
                    }
                }
                // The panel is now empty, so its placeholder is shown again.
                p.DictAbilityItem.Clear();
                if (p.Placeholder != null)
                {
                    p.Placeholder.SetActive(true);
                }
            }
        }

        private void ClearAbilityList()
        {
            foreach (string key in DictCache.Keys)
            {
                ClearAbilityList(key);
            }
            // The shared map is cleared after every panel has been recycled.
            DictAbilityItem.Clear();
        }

        public void Load(AbilitySaveData asd, List<string> listValidAbilities)
        {
            Init();
            // Clearing happens before the null check, so a null asd leaves every panel empty.
            ClearAbilityList();
            ASD = asd;

            if (ASD == null)
            {
                return;
            }
            if (listValidAbilities != null)
            {
                foreach (string a in listValidAbilities)
                {
                    TroopAbilityBase tab = AbilityMgr.current.AbilityByName(a);
                    // An ability unknown to AbilityMgr keeps the empty key, which matches nothing
                    // because every map key ends in "0" or "1"; it is skipped.
                    string panelKey = "";
                    if (tab != null)
                    {
                        // For example, an ActiveAbility with DataCanRestore true gives
                        // "ActiveAbility0", and with DataCanRestore false gives "ActiveAbility1".
                        panelKey = tab.AbilityType.ToString() + (tab.DataCanRestore ? "0" : "1");
                    }
                    // panelKey doubles as the out variable; after a match it holds the panel's
                    // AbilityKey rather than the type key.
                    if (DictAbilityTypeMatch.TryGetValue(panelKey, out panelKey))
                    {
                        GameObject root = GetNewPrefabAbility(panelKey);
                        // Searches inactive children too, since pooled roots are inactive at this
                        // point.
                        UI_UnitManagement_AbilityItem item = root.GetComponentInChildren<UI_UnitManagement_AbilityItem>(true);
                        if (item != null)
                        {
                            item.Ability = a;
                            // The old handler stays detached while Selected is assigned, and the
                            // new one is attached afterwards.
                            item.FuncOnSelect = null;
                            item.Selected = a == asd.AbilityName;
                            // tab is non-null here, because a null tab leaves an empty key that
                            // never matches; its AbilityID is what ASD stores.
                            item.FuncOnSelect = (string ab, int id) => { return OnSelectAbility(ab, tab.AbilityID, id); };

                            DictCache[panelKey].DictAbilityItem[a] = item;
                            DictAbilityItem[a] = item;
                        }

                        // The root is activated even when it has no ability item component.
                        root.SetActive(true);
                    }
                }
            }
        }

        /// <summary>
        /// Choosing the ability already saved changes nothing and raises no event; the return value
        /// is 1 in every case.
        /// </summary>
        public int OnSelectAbility(string ab, string abid, int btnID)
        {
            if (ASD != null && ASD.AbilityName != ab)
            {
                UI_UnitManagement_AbilityItem oldItem;
                // The previous item is found by the saved name and unselected; this method does
                // not set the newly chosen item's Selected state.
                if (DictAbilityItem.TryGetValue(ASD.AbilityName, out oldItem))
                {
                    oldItem.Selected = false;
                }
                ASD.AbilityName = ab;
                ASD.AbilityID = abid;
                this.ActionOnUpdateSelector?.Invoke(ASD);
            }
            return 1;
        }

        public void OnSelectTab(string tabKey, bool isOn)
        {
            // Turning a tab off does nothing; turning one on shows only that panel's scroll
            // container and hides the others.
            if (isOn)
            {
                foreach (KeyValuePair<string, ItemAbilityPanel> kvp in DictCache)
                {
                    kvp.Value.ScrollAbilityContainer.gameObject.SetActive(tabKey == kvp.Key);
                }
            }
        }
    }
}
