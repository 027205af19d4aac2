/*
 * Drives one row of the barrack panel, bound to a single troop parameter object from the
 * controller's editable list. Assigning Param runs Init, which fills every present control from
 * the parameter and then subscribes its change handler. While the fill runs, _OnInit is true, so
 * the value-change events raised by setting the controls in code are ignored. Each handler writes
 * the new value into the parameter only when it differs, then calls the controller's
 * ApplyBarrackChanges. That call destroys and recreates all rows, so a row lives only until the
 * next applied edit.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapEditBarrackConfigItem : MonoBehaviour
    {
        private WFCBuildingTroopParam _Param;
        public WFCBuildingTroopParam Param
        {
            get { return _Param; }
            set
            {
                _Param = value;
                Init();
            }
        }
        public TestTiledMapEdit MapEditor;
        public UI_MapEditBarrackConfigController Controller;

        public Dropdown DropdownBuildingGroup;
        public InputField TextDelay;
        public Dropdown DropdownTroopUnits;
        public Dropdown DropdownHeroUnit;
        public InputField TextTroopCount;
        public Dropdown DropdownGroupID;
        public Dropdown DropdownTroopAI;
        public Toggle ToggleClimbEvent;
        public Toggle ToggleAttackEvent;
        public Toggle ToggleLadderEvent;
        public Toggle ToggleDestroyEvent;
        public Button ButtonDeleteParam;
        /// <summary>
        /// Maps a dropdown index to a troop group id, kept in the same order as the options in
        /// DropdownGroupID.
        /// </summary>
        public List<int> ListTroopGroupID;
        /// <summary>
        /// True while Init writes the controls, so the handlers skip the events that those writes
        /// fire.
        /// </summary>
        private bool _OnInit;

        public void Init()
        {
            // Init does nothing until the parameter, the prefab list centre and MapEditor all
            // exist. Controls left unfilled then also get no listeners.
            if (_Param == null)
                return;
            if (WFCPrefabListCenter.current == null)
                return;
            if (MapEditor == null)
                return;

            _OnInit = true;

            if (DropdownBuildingGroup != null)
            {
                var ListGroup = MapEditor.GetAllBuildingGroups();
                DropdownBuildingGroup.options.Clear();
                DropdownBuildingGroup.AddOptions(ListGroup);
                // An entry whose building group is not in the list falls back to option 0; the
                // group is assigned directly because the change handler returns during init.
                if (!ListGroup.Contains(Param.BuildingGroupID) && ListGroup.Count > 0)
                    Param.BuildingGroupID = ListGroup[0];
                // IndexOf returns -1 when the group is absent, which here can only happen if the
                // group list is empty.
                DropdownBuildingGroup.value = ListGroup.IndexOf(Param.BuildingGroupID);
                DropdownBuildingGroup.onValueChanged.AddListener((i) => { OnChangeBuildingGroup(i); });
            }

            if (DropdownTroopUnits != null)
            {
                var ListTroopUnit = new List<string>();
                // Options follow ListPrefabs order by key, and the selection uses that list's
                // IndexOf on the stored prefab id, so the two orderings are taken to match.
                foreach (var item in WFCPrefabListCenter.current["TroopUnits"].ListPrefabs)
                {
                    ListTroopUnit.Add(item.Key);
                }

                DropdownTroopUnits.options.Clear();
                DropdownTroopUnits.AddOptions(ListTroopUnit);
                DropdownTroopUnits.value = WFCPrefabListCenter.current["TroopUnits"].IndexOf(Param._TroopUnitPrefabID);
                DropdownTroopUnits.onValueChanged.AddListener((i) => { OnChangeTroopUnit(i); });
            }

            // The hero dropdown is filled from the same "TroopUnits" list as the troop dropdown;
            // only the stored id differs.
            if (DropdownHeroUnit != null)
            {
                var ListTroopUnit = new List<string>();
                foreach (var item in WFCPrefabListCenter.current["TroopUnits"].ListPrefabs)
                {
                    ListTroopUnit.Add(item.Key);
                }

                DropdownHeroUnit.options.Clear();
                DropdownHeroUnit.AddOptions(ListTroopUnit);
                DropdownHeroUnit.value = WFCPrefabListCenter.current["TroopUnits"].IndexOf(Param._HeroUnitPrefabID);
                DropdownHeroUnit.onValueChanged.AddListener((i) => { OnChangeHeroUnit(i); });
            }

            if (DropdownTroopAI != null)
            {
                var ListTroopAI = new List<string>();
                foreach (var item in WFCPrefabListCenter.current["TroopAI"].ListPrefabs)
                {
                    ListTroopAI.Add(item.Key);
                }

                DropdownTroopAI.options.Clear();
                DropdownTroopAI.AddOptions(ListTroopAI);
                DropdownTroopAI.value = WFCPrefabListCenter.current["TroopAI"].IndexOf(Param._TroopAIID);
                DropdownTroopAI.onValueChanged.AddListener((i) => { OnChangeTroopAI(i); });
            }

            if (DropdownGroupID != null)
            {
                var ListTroopGroup = new List<string>();
                if (ListTroopGroupID == null)
                    ListTroopGroupID = new List<int>();
                else
                    ListTroopGroupID.Clear();

                // Only one group, id 1, is offered. A parameter with GroupID 1 selects index 0,
                // while any other id gives IndexOf -1.
                ListTroopGroup.Add(GameUtility.TroopGroupId2Name(1, false));
                ListTroopGroupID.Add(1);
                DropdownGroupID.options.Clear();
                DropdownGroupID.AddOptions(ListTroopGroup);
                DropdownGroupID.value = ListTroopGroupID.IndexOf(Param.GroupID);
                DropdownGroupID.onValueChanged.AddListener((i) => { OnChangeGroupID(i); });
            }

            if (TextDelay != null)
            {
                TextDelay.text = Param.Delay.ToString();
                TextDelay.contentType = InputField.ContentType.IntegerNumber;
                // The field takes integers only and commits on end of edit; the handler then
                // clamps negative values.
                TextDelay.onEndEdit.AddListener((i) => { OnChangeDelay(int.Parse(i)); });
            }

            if (TextTroopCount != null)
            {
                TextTroopCount.text = Param.TroopCount.ToString();
                TextTroopCount.contentType = InputField.ContentType.IntegerNumber;
                TextTroopCount.onEndEdit.AddListener((i) => { OnChangeTroopCount(int.Parse(i)); });
            }

            if (ToggleClimbEvent != null)
            {
                ToggleClimbEvent.isOn = Param.ListenClimbEvent;
                // The second argument picks the flag in OnChangeToggleState: 0 climb, 1 attack, 2
                // ladder, 3 destroy.
                ToggleClimbEvent.onValueChanged.AddListener((i) => { OnChangeToggleState(i, 0); });
            }

            if (ToggleAttackEvent != null)
            {
                ToggleAttackEvent.isOn = Param.ListenAttackEvent;
                ToggleAttackEvent.onValueChanged.AddListener((i) => { OnChangeToggleState(i, 1); });
            }

            if (ToggleLadderEvent != null)
            {
                ToggleLadderEvent.isOn = Param.ListenLadderEvent;
                ToggleLadderEvent.onValueChanged.AddListener((i) => { OnChangeToggleState(i, 2); });
            }

            if (ToggleDestroyEvent != null)
            {
                ToggleDestroyEvent.isOn = Param.ListenDestroyEvent;
                ToggleDestroyEvent.onValueChanged.AddListener((i) => { OnChangeToggleState(i, 3); });
            }

            if (ButtonDeleteParam != null)
            {
                ButtonDeleteParam.onClick.AddListener(() => { OnRemoveItem(); });
            }

            _OnInit = false;
        }

        public void OnChangeBuildingGroup(int val)
        {
            if (_OnInit)
                return;
            // Re-picking the current option returns here, so no apply and no rebuild of all rows
            // happens.
            if (Param.BuildingGroupID == DropdownBuildingGroup.options[val].text)
                return;

            Param.BuildingGroupID = DropdownBuildingGroup.options[val].text;
            Controller.ApplyBarrackChanges();
        }

        public void OnChangeTroopUnit(int val)
        {
            if (WFCPrefabListCenter.current == null)
                return;
            if (_OnInit)
                return;
            // The option text itself is stored as the prefab id, which matches how the options
            // were built from ListPrefabs keys.
            if (Param._TroopUnitPrefabID == DropdownTroopUnits.options[val].text)
                return;

            Param._TroopUnitPrefabID = DropdownTroopUnits.options[val].text;
            Controller.ApplyBarrackChanges();
        }

        public void OnChangeHeroUnit(int val)
        {
            if (WFCPrefabListCenter.current == null)
                return;
            if (_OnInit)
                return;
            if (Param._HeroUnitPrefabID == DropdownHeroUnit.options[val].text)
                return;

            Param._HeroUnitPrefabID = DropdownHeroUnit.options[val].text;
            Controller.ApplyBarrackChanges();
        }

        public void OnChangeTroopAI(int val)
        {
            if (WFCPrefabListCenter.current == null)
                return;
            if (_OnInit)
                return;
            if (Param._TroopAIID == DropdownTroopAI.options[val].text)
                return;

            Param._TroopAIID = DropdownTroopAI.options[val].text;
            Controller.ApplyBarrackChanges();
        }

        public void OnChangeGroupID(int val)
        {
            if (_OnInit)
                return;
            // The dropdown index is turned back into an id through ListTroopGroupID, so index 0
            // stores 1.
            if (Param.GroupID == ListTroopGroupID[val])
                return;

            Param.GroupID = ListTroopGroupID[val];
            Controller.ApplyBarrackChanges();
        }

        public void OnChangeDelay(int Delay)
        {
            if (_OnInit)
                return;

            // Negative input is stored as 0; for example, "-5" becomes 0, while "0" on a delay of
            // 0 changes nothing.
            int dly = Mathf.Max(Delay, 0);
            if (Param.Delay == dly)
                return;

            Param.Delay = dly;
            Controller.ApplyBarrackChanges();
        }

        public void OnChangeTroopCount(int Count)
        {
            if (_OnInit)
                return;

            int cnt = Mathf.Max(Count, 0);
            // Same clamp as the delay: a count of -3 becomes 0 and is applied only if the count
            // was not already 0.
            if (cnt == Param.TroopCount)
                return;

            Param.TroopCount = cnt;
            Controller.ApplyBarrackChanges();
        }

        public void OnChangeToggleState(bool State, int StateType)
        {
            if (_OnInit)
                return;

            // A StateType outside 0..3 changes no flag but still falls through to
            // ApplyBarrackChanges.
            switch (StateType)
            {
                case 0:
                    if (Param.ListenClimbEvent == State)
                        return;
                    Param.ListenClimbEvent = State;
                    break;
                case 1:
                    if (Param.ListenAttackEvent == State)
                        return;
                    Param.ListenAttackEvent = State;
                    break;
                case 2:
                    if (Param.ListenLadderEvent == State)
                        return;
                    Param.ListenLadderEvent = State;
                    break;
                case 3:
                    if (Param.ListenDestroyEvent == State)
                        return;
                    Param.ListenDestroyEvent = State;
                    break;
            }

            Controller.ApplyBarrackChanges();
        }

        public void OnRemoveItem()
        {
            if (_OnInit)
                return;

            // The parameter is removed by reference from the controller's editable list. This row
            // is then destroyed, and the apply rebuilds the rows from what remains.
            Controller.ListParam.Remove(Param);
            Destroy(gameObject);
            Controller.ApplyBarrackChanges();
        }
    }
}
