/*
 * The ability tab of the map-edit AI manager. It lists the entries of the current AI set as pooled
 * rows, opens the selected entry in PanelAbilityUnit, and adds or removes entries in the set's
 * save data. InitSaveData recycles the old rows and reads the hero type from the controller
 * config. It then builds the list of abilities that hero may use, keeping only active and
 * constructing types, and creates one row per saved entry, checked against that list. Selection
 * goes through OnSelectAbilityItem, which first runs ActionCloseCurrentPanel so only one entry is
 * open at a time.
 */
using System.Collections.Generic;
using Mivador.Unit;
using UnityEngine;

namespace Mivador.UI
{
    public class UI_MapEditAIManagement_PanelAbility : UI_MapEditAIManagement_PanelBase
    {
        public UI_MapEditAIManagement_PanelAbilityUnit PanelAbilityUnit;

        public GameObject                           PrefabAbilityItem;
        public List<UI_MapEditAIManagement_AbilityItem> ListAbilityItem;
        public Transform                            ContainerAbilityItem;
        public UI_LayoutSizeFitter                  FitterAbilityItem;
        private UI_MapEditAIManagement_AbilityItem  _SelectedItem;

        /// <summary>
        /// Hidden rows kept for reuse by GetNewPrefabAbilityItem.
        /// </summary>
        private Stack<UI_MapEditAIManagement_AbilityItem> _empiedAbilityItem = new Stack<UI_MapEditAIManagement_AbilityItem>();

        [HideInInspector] public HeroKeys.HeroType UnitType;
        /// <summary>
        /// Null when AbilityMgr.current is missing or HeroAbilityMgr is not initialised; it is then
        /// passed to CheckItem as null.
        /// </summary>
        [HideInInspector] public List<string> ListCurrentAvailableAbilities;

        protected override bool IsAbilityTab => true;
        protected override MapEditAIUnit.EnumUnitType ThisUnitType => MapEditAIUnit.EnumUnitType.Ability;

        private List<string> GetAvaliableAbilityList()
        {
            if (AbilityMgr.current == null)
            {
                return null;
            }

            if(!HeroAbilityMgr.shared.Init)
            {
                return null;
            }

            List<string> ret = new List<string>();

            // Collects the names of every hero ability registered under the key for UnitType.
            foreach(IHeroAbility ha in HeroAbilityMgr.shared.HeroAbility(HeroKeys.GetKeyByType(UnitType)))
            {
                ret.Add(ha.AbilityName);
            }
            return ret;
        }
        public void InitAbilityList()
        {
            ListCurrentAvailableAbilities = GetAvaliableAbilityList();

            // Keeps only abilities that AbilityMgr knows and whose type is ActiveAbility or
            // Constructing; unknown names are removed too. For example, with A active, B of
            // another type and C unknown, ["A", "B", "C"] becomes ["A"].
            ListCurrentAvailableAbilities?.RemoveAll(
                delegate(string i)
                {
                    TroopAbilityBase t = AbilityMgr.current.AbilityByName(i);
                    if (t != null)
                    {
                        if (t.AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.ActiveAbility)
                        {
                            return false;
                        }
                        if (t.AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.Constructing)
                        {
                            return false;
                        }
                    }
                    return true;
                }
            );
        }

        private void RecollectAbilityItem(UI_MapEditAIManagement_AbilityItem item)
        {
            if (item == null)
            {
                return;
            }
            item.gameObject.SetActive(false);
            _empiedAbilityItem.Push(item);
            if (FitterAbilityItem != null)
            {
                // The fitter is resized after each change to the visible rows.
                FitterAbilityItem.UpdateSize();
            }
        }

        private GameObject GetNewPrefabAbilityItem()
        {
            if (FitterAbilityItem != null)
            {
                FitterAbilityItem.UpdateSize();
            }
            if (_empiedAbilityItem.TryPop(out UI_MapEditAIManagement_AbilityItem item))
            {
                // A reused row is moved last so row order follows ListAllAI.
                item.transform.SetAsLastSibling();
                return item.gameObject;
            }
            else
            {
                Transform container = transform;
                if (ContainerAbilityItem != null)
                {
                    container = ContainerAbilityItem;
                }

                return Instantiate(PrefabAbilityItem, container);
            }
        }

        public override void InitSaveData(MapEditAIUnitSetSaveData data)
        {
            // Every current row goes back to the pool before the new data is shown.
            foreach (UI_MapEditAIManagement_AbilityItem i in ListAbilityItem)
            {
                RecollectAbilityItem(i);
            }
            ListAbilityItem.Clear();
            base.InitSaveData(data);
            if (_SelectedItem != null)
            {
                _SelectedItem.SetItemIsOn(false, true);
            }

            if (data == null)
            {
                return;
            }

            // UnitType and the ability list are refreshed only when the controller, its config and
            // PanelAbilityUnit are all present; otherwise the previous list stays.
            if(_Controller != null && _Controller.Config != null && PanelAbilityUnit != null)
            {
                UnitType = HeroKeys.GetTypeByKey(_Controller.Config.UnitType);
                InitAbilityList();
            }

            foreach (MapEditAIUnitSaveData i in data.ListAllAI)
            {
                // Each saved entry gets a row, checked against the list just computed.
                UIAddAbilityItem(i).CheckItem(ListCurrentAvailableAbilities);
            }
        }

        public void OnSelectAbilityItem(UI_MapEditAIManagement_AbilityItem item, bool isOn, MapEditAIUnitSaveData data)
        {
            if (isOn)
            {
                // Whatever entry was open is closed, and the closer is dropped before a new one is
                // set.
                ActionCloseCurrentPanel?.Invoke();
                ActionCloseCurrentPanel = null;
                if (PanelAbilityUnit != null)
                {
                    // These callbacks refresh and recheck this row after edits, and deselect it
                    // when the unit panel's tab closes.
                    PanelAbilityUnit.ActionOnUpdateAI    = delegate() {item.Init(data); item.CheckItem(ListCurrentAvailableAbilities); };
                    PanelAbilityUnit.ActionOnTabClose    = delegate() {item.SetItemIsOn(false, true); };

                    PanelAbilityUnit.Init(data);
                }
                _SelectedItem = item;
                // The closer clears itself first so it runs only once, then deselects the current
                // row and forgets it.
                ActionCloseCurrentPanel    = delegate() {ActionCloseCurrentPanel = null; if (_SelectedItem != null) {_SelectedItem.SetItemIsOn(false, true);} _SelectedItem = null; };
            }
            else
            {
                // Only deselecting the current row resets the unit panel; deselecting any other
                // row is ignored.
                if (_SelectedItem == item)
                {
                    _SelectedItem = null;
                    if (PanelAbilityUnit != null)
                    {
                        PanelAbilityUnit.ActionOnTabClose    = null;
                        PanelAbilityUnit.ActionOnUpdateAI    = null;
                        PanelAbilityUnit.Init(null);
                    }
                }
            }
        }

        public void OnRemoveAbilityItem(UI_MapEditAIManagement_AbilityItem item)
        {
            if (SetData == null)
            {
                return;
            }

            // The row is deselected before its data leaves the set.
            if (_SelectedItem == item)
            {
                item.SetItemIsOn(false, true);
            }
            SetData.ListAllAI.Remove(item.Data);
            ListAbilityItem.Remove(item);
            RecollectAbilityItem(item);
            OnUpdateAI();
        }

        public void OnAddAbilityItem()
        {
            if (SetData == null)
            {
                return;
            }
            if (Initializer == null)
            {
                return;
            }
            MapEditAIUnitSaveData data = new MapEditAIUnitSaveData();
            // A new entry starts with the Initializer's default unit ID for abilities.
            data.UnitID = Initializer.GetDefaultUnitID(MapEditAIUnit.EnumUnitType.Ability);
            // The entry is added to the save data before its row exists, so the row reads the
            // stored object.
            SetData.ListAllAI.Add(data);
            UI_MapEditAIManagement_AbilityItem item = UIAddAbilityItem(data);
            if (item != null)
            {
                // The new row is switched on with notification enabled.
                item.SetItemIsOn(true, true);
            }
        }
        private UI_MapEditAIManagement_AbilityItem UIAddAbilityItem(MapEditAIUnitSaveData data)
        {
            GameObject ash = GetNewPrefabAbilityItem();
            UI_MapEditAIManagement_AbilityItem item = ash.GetComponent<UI_MapEditAIManagement_AbilityItem>();
            if(item != null)
            {
                item.Init(data);
                // Both handlers capture this row; the delete handler ignores its argument and
                // removes item.Data.
                item.ActionOnItemSelected    = delegate(bool isOn, MapEditAIUnitSaveData d) { OnSelectAbilityItem(item, isOn, d); };
                item.ActionOnItemDelete      = delegate(MapEditAIUnitSaveData d) { OnRemoveAbilityItem(item); };
            }

            ListAbilityItem.Add(item);
            ash.SetActive(true);
            return item;
        }
    }
}
