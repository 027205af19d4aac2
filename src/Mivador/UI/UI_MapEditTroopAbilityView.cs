/*
 * Edits the ability list of one troop spawn config. LoadFromConfig, also reached through the
 * "WM_MAP_EDITOR_LOAD_ABILITY" message, builds the working list _CurrentAbilityList from the
 * config. Init splits that list by ability type into general, passive and building names,
 * refreshes the two dropdowns of abilities not yet owned, and fills pools of reusable rows. The
 * add buttons append the dropdown choice and each row's remove button drops its ID, and both then
 * call Init again. The config changes only when OnApplyChange copies the working list back.
 */
using Mivador.Unit;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapEditTroopAbilityView : MonoBehaviour
    {
        /// <summary>
        /// Row pools grow to the largest count needed and are never shrunk; surplus rows are
        /// hidden.
        /// </summary>
        public List<UI_MapEditTroopAbilityItem> ListItem = new();
        public List<UI_MapEditTroopAbilityItem> ListBuildingItem = new();
        /// <summary>
        /// Passive rows are only used when passiveContainer is assigned.
        /// </summary>
        List<UI_MapEditTroopAbilityItem> ListPassive = new();

        public Button ButtonAddAbility;

        public Button ButtonAddBuildingAbility;

        public GameObject PrefabAbilityItem;

        public GameObject GOItemContainer;

        public GameObject GOBuildingItemContainer;

        [SerializeField] Transform passiveContainer;

        public Dropdown DropdownAvailiableAbilities;

        public Dropdown DropdownAvailiableBuildingAbilities;

        /// <summary>
        /// Working copy edited by add and remove; it is separate from the config until
        /// OnApplyChange.
        /// </summary>
        List<string> _CurrentAbilityList;

        WFCTroopSpawnConfig _Config;

        /// <summary>
        /// Available abilities keyed by ID with their localized name as value; the Values order
        /// fills the dropdown, so a dropdown index maps back to the key at the same position.
        /// </summary>
        public Dictionary<string, string> ListAbilityName;

        public Dictionary<string, string> ListBuildingAbilityName;

        private void Awake()
        {
            if (GOItemContainer == null)
            {
                GOItemContainer = this.gameObject;
            }

            if (GOBuildingItemContainer == null)
            {
                GOBuildingItemContainer = this.gameObject;
            }

            ButtonAddAbility?.onClick.AddListener(OnAddAbility);
            ButtonAddBuildingAbility?.onClick.AddListener(OnAddBuildingAbility);

            // Registration lets the OnMessage handlers receive editor messages; OnDestroy
            // unregisters.
            Share<MessageCenter>.shared.Register(this, true);
        }

        void OnDestroy() {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        #region EDITORMSG

        [OnMessage("WM_MAP_EDITOR_LOAD_ABILITY")]
        public void OnMsgLoadAbility(object w, object l)
        {
            LoadFromConfig(w as WFCTroopSpawnConfig);
        }

        public void LoadFromConfig(WFCTroopSpawnConfig config)
        {
            // A fresh list on every load discards unapplied edits; with a null config the method
            // returns before Init, so rows and dropdowns keep showing the previous state.
            _CurrentAbilityList = new();
            _Config = config;
            if(config == null) {
                return;
            }
            _CurrentAbilityList.AddRange(config.ListTroopAbilities);
            // Hero save data replaces the config list entirely, while hero data abilities are
            // appended on top of whatever is there, unless already listed (an applied list keeps them).
            if (config.OverrideHeroSaveData != null)
            {
                // Hero save data replaces the config's list; e.g. config [A, B], saved hero
                // abilities [C], hero data [C, D] gives [C, D].
                _CurrentAbilityList.Clear();
                foreach (AbilitySaveData abilitySave in config.OverrideHeroSaveData.ListHeroAbility)
                {
                    _CurrentAbilityList.Add(abilitySave.AbilityName);
                }
            }

            if (config.OverrideHeroData != null)
            {
                foreach (AbilityData abilitySave in config.OverrideHeroData.ListAbilities)
                {
                    if (abilitySave.AbilityPrefab != null && !_CurrentAbilityList.Contains(abilitySave.AbilityPrefab.AbilityName))
                    {
                        _CurrentAbilityList.Add(abilitySave.AbilityPrefab.AbilityName);
                    }
                }
            }
            Init();
        }

        #endregion

        public void Init()
        {
            if (PrefabAbilityItem == null)
            {
                return;
            }

            // Init can run before any load, so a missing list becomes empty instead of throwing.
            _CurrentAbilityList ??= new List<string>();
            // Categorized names are removed from this copy only, leaving the working list intact.
            List<string> currentNames = new(_CurrentAbilityList);
            List<string> currentPassiveNames = new();
            List<string> currentBuildingNames = new();
            List<string> currentAdvancedNames = new();

            foreach (var abilityName in currentNames)
            {
                var ability = AbilityMgr.current.AbilityByName(abilityName);
                // Unknown names are not sorted into any category and stay in the general list,
                // where the activate filter below hides them.
                if (ability == null)
                    continue;

                switch (ability.AbilityType)
                {
                    case TroopAbilityBase.TroopAbilityTypeEnum.Constructing:
                        currentBuildingNames.Add(abilityName);
                        break;
                    case TroopAbilityBase.TroopAbilityTypeEnum.AdvancedCommand:
                        currentAdvancedNames.Add(abilityName);
                        break;
                    case TroopAbilityBase.TroopAbilityTypeEnum.PassiveAbility:
                        currentPassiveNames.Add(abilityName);
                        break;
                }
            }

            foreach (var abilityName in currentPassiveNames.Union(currentBuildingNames).Union(currentAdvancedNames))
            {
                // Advanced command abilities are taken out of the general list and get no rows of
                // their own here.
                currentNames.Remove(abilityName);
            }

            // Dropdowns are refreshed from the working list before the rows are rebuilt.
            RefreshAbilityList();

            // General rows are shown only for abilities whose DataCanRestore is true.
            PopulateAbilities(ListItem, currentNames, GOItemContainer.transform, abilityName => {
                var ability = AbilityMgr.current.AbilityByName(abilityName);
                return ability && ability.DataCanRestore;
            });

            if (passiveContainer) {
                PopulateAbilities(ListPassive, currentPassiveNames, passiveContainer);
            }

            PopulateAbilities(ListBuildingItem, currentBuildingNames, GOBuildingItemContainer.transform);
        }

        void PopulateAbilities(List<UI_MapEditTroopAbilityItem> list, List<string> names, UnityEngine.Transform root, System.Func<string, bool> activate = null) {

            while (list.Count < names.Count)
            {
                // New rows are created only when the pool is smaller than the name list.
                var item = Instantiate(PrefabAbilityItem);
                item.transform.SetParent(root);
                // SetParent keeps the world transform, which can change local scale, so it is
                // reset to one.
                item.transform.localScale = Vector3.one;
                var ins = item.GetComponent<UI_MapEditTroopAbilityItem>();
                // A prefab without the row component adds a null entry, which still counts toward
                // pool size and is skipped below.
                list.Add(ins);
            }

            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] == null)
                    continue;
                // Rows map to names by index; e.g. pool 4 and names [A, B] shows rows 0 and 1 and
                // hides 2 and 3. A filtered name keeps its slot hidden rather than compacting, so
                // [A, B, C] with B rejected shows A, a hidden row, then C.
                bool active = i < names.Count;
                if (activate != null && active) {
                    active &= activate(names[i]);
                }

                if (active)
                {
                    list[i].Init(names[i]);
                    // The callback is assigned on every refresh so reused rows always report to
                    // this view.
                    list[i].ActionRemoveItem = OnRemoveAbility;
                }
                list[i].gameObject.SetActive(active);
            }
        }
        
        /// <summary>
        /// Remove the currently selected ability from available ability list
        /// </summary>
        public void RefreshAbilityList()
        {
            // With no _Config set, no abilities are available.
            List<string> listAllAbility = (_Config == null ? null : GetAvaliableAbilityList(_Config.UnitType)) ?? new List<string>();
            // remove owned ability from all abilities
            foreach (var ability in _CurrentAbilityList)
            {
                // Owned IDs are taken out so the dropdowns offer only abilities not already on the
                // troop; Remove deletes only the first match.
                listAllAbility.Remove(ability);
            }

            // New dictionaries each refresh, so the dropdown contents always come from the current
            // working list.
            ListAbilityName = new ();
            ListBuildingAbilityName = new();

            // init dictionary for quickly find ability data
            foreach (var abilityID in listAllAbility)
            {
                var ability = AbilityMgr.current.AbilityByName(abilityID);
                if (ability == null)
                {
                    continue;
                }

                var localizedName = ability.LocalizedDataTitle();
                if (ability.AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.Constructing)
                {
                    // Dictionary.Add throws if the same ID appears twice in the available list.
                    ListBuildingAbilityName.Add(abilityID, localizedName);
                }
                else
                {
                    ListAbilityName.Add(abilityID, localizedName);
                }
            }

            // refresh available ability list
            if (DropdownAvailiableAbilities != null)
            {
                DropdownAvailiableAbilities.options.Clear();
                if (ListAbilityName.Count > 0)
                {
                    DropdownAvailiableAbilities.interactable = true;
                    if (ButtonAddAbility != null)
                    {
                        ButtonAddAbility.interactable = true;
                    }

                    // Options are added in the dictionary's value order, which matches its key
                    // order as read by OnAddAbility.
                    DropdownAvailiableAbilities.AddOptions(new List<string>(ListAbilityName.Values));
                }
                else
                {
                    DropdownAvailiableAbilities.interactable = false;
                    if (ButtonAddAbility != null)
                    {
                        ButtonAddAbility.interactable = false;
                    }

                    // With no options the caption is set by hand to "-" and both dropdown and add
                    // button are disabled.
                    DropdownAvailiableAbilities.captionText.text = "-";
                }

                // Resets the selection to the first option without firing the dropdown's change
                // event.
                DropdownAvailiableAbilities.SetValueWithoutNotify(0);
            }

            if (DropdownAvailiableBuildingAbilities != null)
            {
                DropdownAvailiableBuildingAbilities.options.Clear();
                if (ListBuildingAbilityName.Count > 0)
                {
                    DropdownAvailiableBuildingAbilities.interactable = true;
                    if (ButtonAddBuildingAbility != null)
                    {
                        ButtonAddBuildingAbility.interactable = true;
                    }

                    DropdownAvailiableBuildingAbilities.AddOptions(new List<string>(ListBuildingAbilityName.Values));
                }
                else
                {
                    DropdownAvailiableBuildingAbilities.interactable = false;
                    if (ButtonAddBuildingAbility != null)
                    {
                        ButtonAddBuildingAbility.interactable = false;
                    }

                    DropdownAvailiableBuildingAbilities.captionText.text = "-";
                }

                DropdownAvailiableBuildingAbilities.SetValueWithoutNotify(0);
            }
        }

        public void ToggleInteractive(bool interactive)
        {
            if (ButtonAddAbility != null)
            {
                ButtonAddAbility.gameObject.SetActive(interactive);
            }
            if (ButtonAddBuildingAbility != null)
            {
                ButtonAddBuildingAbility.gameObject.SetActive(interactive);
            }
            
            if (DropdownAvailiableAbilities != null)
            {
                DropdownAvailiableAbilities.gameObject.SetActive(interactive);
            }
            if (DropdownAvailiableBuildingAbilities != null)
            {
                DropdownAvailiableBuildingAbilities.gameObject.SetActive(interactive);
            }

            // Only general and building rows get the flag; passive rows keep their remove button
            // visible.
            foreach (var item in ListItem)
            {
                item.ToggleInteractive(interactive);
            }
            foreach (var item in ListBuildingItem)
            {
                item.ToggleInteractive(interactive);
            }
        }

        List<string> GetAvaliableAbilityList(string unitType)
        {
            if (AbilityMgr.current == null)
            {
                return null;
            }
            
            // Returns null until both managers are ready; the caller treats null as an empty list.
            if (!HeroAbilityMgr.shared.Init)
            {
                return null;
            }

            List<string> abilityNameList = new();
            // Lists the hero abilities defined for the config's unit type.
            var heroAbilities = HeroAbilityMgr.shared.HeroAbility(unitType);
            foreach (var heroAbilityObj in heroAbilities){
                abilityNameList.Add(heroAbilityObj.AbilityName);
            }

            return abilityNameList;
        }

        #region Editor Support

        public void OnAddAbility()
        {
            if (DropdownAvailiableAbilities == null)
            {
                return;
            }

            // The dropdown index selects the key at the same position in ListAbilityName, matching
            // the order the options were added.
            string selectedValue = new List<string>(ListAbilityName.Keys)[DropdownAvailiableAbilities.value];
            // After Init the added ID leaves the dropdown and appears as a row.
            _CurrentAbilityList.Add(selectedValue);

            Init();
        }

        public void OnAddBuildingAbility()
        {
            if (DropdownAvailiableBuildingAbilities == null)
            {
                return;
            }

            string selectedValue = new List<string>(ListBuildingAbilityName.Keys)[DropdownAvailiableBuildingAbilities.value];
            // Same index-to-key mapping as OnAddAbility, using the building dictionary.
            _CurrentAbilityList.Add(selectedValue);

            Init();
        }

        public void OnRemoveAbility(string AbilityName)
        {
            // Only the first occurrence is removed, and Init returns the ID to the available
            // dropdown.
            _CurrentAbilityList.Remove(AbilityName);
            Init();
        }

        public void OnApplyChange()
        {

            if(_Config == null) {
                return;
            }

            // The config's list is replaced in place with the working list, overwriting what the
            // config held.
            _Config.ListTroopAbilities.Clear();
            _Config.ListTroopAbilities.AddRange(_CurrentAbilityList);
        }

        #endregion
        
    }
}
