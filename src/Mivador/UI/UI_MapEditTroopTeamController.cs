/*
 * Builds the map editor's team panel, with one team-picker row and one win/lose condition
 * container per troop group, sized by TroopTeamMgr's TotalGroupCount. Init takes the editor's
 * win/lose conditions and sorts them into buckets by ConditionTroopTeam. It then creates rows and
 * containers on demand, reuses them by index on later calls, and hands each container its bucket.
 * ApplyConditions does the reverse: it joins every container's items into one list and gives that
 * list back to the editor. Start sets any missing references to defaults, builds the panel once
 * and hides it. OnWakeUp shows and rebuilds it and lets the escape controller close it under the
 * key "TEAM_SELECT".
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapEditTroopTeamController : MonoBehaviour
    {
        
        
        /// <summary>
        /// Pooled rows that are only ever added to: an Init with fewer groups leaves extra rows in
        /// place, and index i always maps to troop group i.
        /// </summary>
        private List<UI_MapEditTroopTeamItem> ListItems = new List<UI_MapEditTroopTeamItem>();
        private List<UI_WinLostConditionContainer> ListConditions = new System.Collections.Generic.List<UI_WinLostConditionContainer>();
        public GameObject GOItemContainer;
        public GameObject GOPanelRoot;
        public GameObject PrefabItem;
        public TestTiledMapEdit MapEditor;
        public GameObject GOConditionContainer;
        public GameObject PrefabTeamCondition;
        // Start is called before the first frame update
        void Start()
        {
            // The pools are emptied again here, so the first Init always builds from nothing;
            // later calls from OnWakeUp reuse these objects.
            ListItems = new List<UI_MapEditTroopTeamItem>();
            ListConditions = new System.Collections.Generic.List<UI_WinLostConditionContainer>();
            if (GOItemContainer == null)
            {
                GOItemContainer = this.gameObject;
            }
            if (GOPanelRoot == null)
            {
                GOPanelRoot = this.gameObject;
            }
            if(MapEditor == null)
            {
                MapEditor = TestTiledMapEdit.current;
            }
            Init();
            // Building first and then closing means the panel starts hidden but already filled;
            // OnWakeUp is what shows it.
            OnClosePanel();
        }

        public void Init()
        {
            // Buckets are indexed by team number. For example, conditions for teams 0 and 2
            // produce three buckets, and bucket 1 stays empty.
            List<List<ItemWinLostCondition>> teamConditions = new List<List<ItemWinLostCondition>>();
            foreach (var condition in MapEditor.GetWinLostConditions())
            {
                // This grows the bucket list up to the condition's team. A first condition with
                // team 2 and Count 0 adds buckets until Count is 3.
                while (condition.ConditionTroopTeam >= teamConditions.Count)
                {
                    teamConditions.Add(new List<ItemWinLostCondition>());
                }
                teamConditions[condition.ConditionTroopTeam].Add(condition);
            }
            if (PrefabItem != null)
            {
                for (int i = 0; i < CurrentBaseT<TroopTeamMgr>.current.TotalGroupCount; i++)
                {
                    // A new row is created only when the pool is shorter than the group count;
                    // rows that already exist just get Init again.
                    if (i >= ListItems.Count)
                    {
                        GameObject go = GameObject.Instantiate(PrefabItem);
                        go.SetActive(true);
                        go.transform.SetParent(GOItemContainer.transform);
                        UI_MapEditTroopTeamItem item = go.GetComponent<UI_MapEditTroopTeamItem>();
                        if (item != null)
                        {
                            ListItems.Add(item);
                        }
                    }

                    // The loop index is passed as the troop group ID, so the row's position and
                    // its group are the same number.
                    ListItems[i].Init(i);
                }
            }
            if (PrefabTeamCondition != null)
            {
                for (int i = 0; i < CurrentBaseT<TroopTeamMgr>.current.TotalGroupCount; i++)
                {
                    if (i >= ListConditions.Count)
                    {
                        GameObject go = GameObject.Instantiate(PrefabTeamCondition);
                        go.transform.SetParent(GOConditionContainer.transform);
                        go.SetActive(true);
                        UI_WinLostConditionContainer item = go.GetComponent<UI_WinLostConditionContainer>();
                        if (item != null)
                        {
                            ListConditions.Add(item);
                        }
                    }
                    // A team past the last bucket gets an empty list.
                    if (i < teamConditions.Count)
                    {
                        // Bucket i holds conditions whose ConditionTroopTeam is i, so team i's
                        // conditions go to the container at group position i.
                        ListConditions[i].SetConditionList(teamConditions[i]);
                    }
                    else
                    {
                        ListConditions[i].SetConditionList(new List<ItemWinLostCondition>());
                    }
                    ListConditions[i].gameObject.SetActive(true);
                    ListConditions[i].Init(i);
                }
                // Containers beyond the current group count are emptied and hidden.
                // ApplyConditions reads every pooled container, including hidden ones, so a
                // leftover list here would be written back to the editor.
                for (int i = CurrentBaseT<TroopTeamMgr>.current.TotalGroupCount; i < ListConditions.Count; i++)
                {
                    ListConditions[i].SetConditionList(new List<ItemWinLostCondition>());
                    ListConditions[i].gameObject.SetActive(false);
                }
            }
        }
        /// <summary>
        /// Condition order follows container order: all of container 0's items, then container 1's,
        /// and so on. The editor's whole condition list is replaced with the result.
        /// </summary>
        public void ApplyConditions()
        {
            List<ItemWinLostCondition> conditions = new List<ItemWinLostCondition>();
            foreach (var container in ListConditions)
            {
                conditions.AddRange(container.ItemList);
            }
            MapEditor.UpdateWinLostConditions(conditions);
        }
        public void OnWakeUp()
        {
            GOPanelRoot.SetActive(true);
            Init();
            // Registering under this key lets the escape action close the panel; OnClosePanel
            // removes the same key.
            MapEditEscapeController.current.RegisterAction(OnClosePanel,"TEAM_SELECT");
        }
        public void OnClosePanel()
        {
            MapEditEscapeController.current.UnregisterAction("TEAM_SELECT");
            GOPanelRoot.SetActive(false);
        }
    }
}
