/*
 * Edits one team's win and lose conditions in the map editor. The condition data lives in
 * ItemList, set by SetConditionList before Init; Init builds one UI element per item, under the
 * win or lose container according to its IsWin flag. New conditions take their type from the
 * dropdown, their team from Init and their side from the last SetNextConditionToWin or
 * SetNextConditionToLose call. UI_AllConditions holds the spawned elements so Init and
 * RemoveCondition can destroy them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_WinLostConditionContainer : MonoBehaviour
    {

        public Text TxtTeamName;
        public Button BtnAddWin;
        public RectTransform RTWinContainer;
        public Button BtnAddLose;
        public RectTransform RTLoseContainer;


        public GameObject PanelConditionTypeSelect;
        public Dropdown DropdownTypeSelect;

        /// <summary>
        /// SetConditionList stores the caller's list object itself, so adds and removes here change
        /// that list.
        /// </summary>
        public List<ItemWinLostCondition> ItemList;
        public List<UI_MapEditCondition_Base> UI_AllConditions;

        /// <summary>
        /// Type for the next new condition, set from the dropdown index.
        /// </summary>
        protected ItemWinLostCondition.EnumConditionType CurrentConditionType;


        protected int ConditionTeam;

        public GameObject GOCondition_AllTroopDie;
        public GameObject GOCondition_LastGroupSurvive;
        public GameObject GOCondition_TroopEvacuate;

        public void AddCondition()
        {
            AddCondition(null);
        }

        /// <summary>
        /// With null it creates an item from the current type, team and side and appends it to
        /// ItemList; with an existing item, as Init passes, it only builds the UI and leaves
        /// ItemList unchanged.
        /// </summary>
        public void AddCondition(ItemWinLostCondition cond)
        {
            if (cond == null)
            {
                cond = new ItemWinLostCondition(CurrentConditionType, ConditionTeam, AddIsWin);
                ItemList.Add(cond);
            }

            GameObject go = null;

            // Each case instantiates its own prefab, parents it by IsWin, links the item, records
            // the element and sets RemoveCondition as its remove callback; a missing prefab
            // returns early.
            switch (cond.ConditionType)
            {
                case ItemWinLostCondition.EnumConditionType.ALL_TROOP_DIE:
                    if (GOCondition_AllTroopDie == null)
                        return;
                    go = Instantiate(GOCondition_AllTroopDie);
                    if (cond.IsWin)
                    {
                        go.transform.SetParent(RTWinContainer);
                    }
                    else
                    {
                        go.transform.SetParent(RTLoseContainer);
                    }
                    var condObj1 = go.GetComponent<UI_MapEditCondition_AllTroopDie>();
                    condObj1.Condition = cond;
                    UI_AllConditions.Add(condObj1);
                    condObj1.Init();
                    condObj1.ActionOnRemove = RemoveCondition;
                    go.SetActive(true);
                    break;
                case ItemWinLostCondition.EnumConditionType.LAST_GROUP_SURVIVE:
                    if (GOCondition_LastGroupSurvive == null)
                        return;
                    go = Instantiate(GOCondition_LastGroupSurvive);
                    if (cond.IsWin)
                    {
                        go.transform.SetParent(RTWinContainer);
                    }
                    else
                    {
                        go.transform.SetParent(RTLoseContainer);
                    }
                    var condObj2 = go.GetComponent<UI_MapEditCondition_LastGroupSurvive>();
                    condObj2.Condition = cond;
                    UI_AllConditions.Add(condObj2);
                    condObj2.Init();
                    condObj2.ActionOnRemove = RemoveCondition;
                    go.SetActive(true);
                    break;
                case ItemWinLostCondition.EnumConditionType.TROOP_EVACUATE:
                    if (GOCondition_TroopEvacuate == null)
                        return;
                    go = Instantiate(GOCondition_TroopEvacuate);
                    if (cond.IsWin)
                    {
                        go.transform.SetParent(RTWinContainer);
                    }
                    else
                    {
                        go.transform.SetParent(RTLoseContainer);
                    }
                    var condObj3 = go.GetComponent<UI_MapEditCondition_TroopEvacuate>();
                    condObj3.Condition = cond;
                    UI_AllConditions.Add(condObj3);
                    condObj3.Init();
                    condObj3.ActionOnRemove = RemoveCondition;
                    go.SetActive(true);
                    break;
            }


            // The type selection panel closes after an add.
            OnCloseTypeSelection();
        }

        /// <summary>
        /// Removes both the data item and its UI element, so the condition also leaves the team's
        /// list.
        /// </summary>
        public void RemoveCondition(UI_MapEditCondition_Base cond)
        {
            ItemList.Remove(cond.Condition);
            UI_AllConditions.Remove(cond);
            Destroy(cond.gameObject);
        }



        /// <summary>
        /// Defaults to win until SetNextConditionToLose is called.
        /// </summary>
        protected bool AddIsWin = true;
        public void SetNextConditionToWin()
        {
            AddIsWin = true;
        }
        public void SetNextConditionToLose()
        {
            AddIsWin = false;
        }


        public void Init(int team)
        {
            ConditionTeam = team;
            if (TxtTeamName != null)
            {
                // The team index is zero-based; the label shows it plus one, so team 0 reads 1.
                TxtTeamName.text = "阵营 " + (ConditionTeam + 1).ToString();
            }

            OnCloseTypeSelection();
            // Old elements are destroyed before rebuilding, so calling Init again doesn't
            // duplicate them.
            foreach (var i in UI_AllConditions)
            {
                Destroy(i.gameObject);
            }
            UI_AllConditions.Clear();
            foreach (var i in ItemList)
            {
                AddCondition(i);
            }

            if (DropdownTypeSelect != null)
            {
                var _optNames = System.Enum.GetNames(typeof(ItemWinLostCondition.EnumConditionType));
                for (int i = 0; i < _optNames.Length; i++)
                {
                    // Each enum name is swapped for its localized text in the same order, so
                    // option index i maps to enum value i only while the values run 0, 1, 2 in
                    // order.
                    _optNames[i] = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "General_WinLostCondition_" + _optNames[i]);
                }

                // Listeners are removed first so repeated Init calls don't stack OnSelectType.
                DropdownTypeSelect.onValueChanged.RemoveAllListeners();
                DropdownTypeSelect.ClearOptions();

                DropdownTypeSelect.AddOptions(new List<string>(_optNames));

                // Sets the shown option without firing OnSelectType.
                DropdownTypeSelect.SetValueWithoutNotify((int)CurrentConditionType);
                DropdownTypeSelect.onValueChanged.AddListener(OnSelectType);
            }

        }

        public void SetConditionList(List<ItemWinLostCondition> itemList)
        {
            ItemList = itemList;
        }

        public void OnOpenTypeSelection()
        {
            PanelConditionTypeSelect.SetActive(true);
        }

        public void OnCloseTypeSelection()
        {
            PanelConditionTypeSelect.SetActive(false);
        }

        public void OnSelectType(int t)
        {
            CurrentConditionType = (ItemWinLostCondition.EnumConditionType)t;
        }
    }
}
