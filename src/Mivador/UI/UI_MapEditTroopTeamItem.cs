/*
 * Shows one troop group's row in the team panel: the group's display name and a dropdown with one
 * option per team. Picking an option writes the group's team to TroopTeamMgr. Init rebuilds the
 * dropdown on every call and tags the dropdown, its template and the template's first content
 * child with tutorial focus targets named after the group ID.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace Mivador.UI
{
    public class UI_MapEditTroopTeamItem : MonoBehaviour
    {
        public Text TextTroopGroupName;
        public Dropdown DropDownTeamSelect;
        public int TroopGroupID;
        public int CurrentTeamID;
        public void Init(int GroupID)
        {
            TroopGroupID = GroupID;
            // The team ID is later used directly as the dropdown index, so option position and
            // team number are treated as the same zero-based value.
            CurrentTeamID = TroopTeamMgr.GetTeamByGroupID(GroupID);
            if (TextTroopGroupName != null)
            {
                TextTroopGroupName.text = GameUtility.TroopGroupId2Name(GroupID, false);
            }
            if (DropDownTeamSelect != null)
            {
                // Old listeners are removed before the rebuild so repeated Init calls don't stack
                // handlers. Setting the value without notify at the end keeps the initial
                // selection from being written back to TroopTeamMgr.
                DropDownTeamSelect.onValueChanged.RemoveAllListeners();
                DropDownTeamSelect.ClearOptions();
                List<string> names = new List<string>();

                // The team option count is the troop group count, so there are as many selectable
                // teams as groups.
                int totalTeamCount = CurrentBaseT<TroopTeamMgr>.current.TotalGroupCount;



                string prefix = LocalizeUtil.GetLocalized("Data_Name", LocalizeUtil.Suffix, "KeyText", "Team_Name_Prefix");
                prefix += " ";
                
 
                for (int i = 0; i < totalTeamCount; ++i)
                {
                    // Labels are one-based: option index 0 shows the localized prefix, a space and
                    // 1.
                    names.Add(prefix +  (i + 1).ToString());
                }
                DropDownTeamSelect.AddOptions(names);
                DropDownTeamSelect.SetValueWithoutNotify(CurrentTeamID);
                DropDownTeamSelect.onValueChanged.AddListener(OnChangeTeamOfTroopGroup);

                //追加教程对象

                UI_TutorialButtonFocusTarget listTraget = DropDownTeamSelect.GetComponent<UI_TutorialButtonFocusTarget>();
                // The component is added only when it is missing, so repeated Init calls leave a
                // single focus target that just gets a new key.
                if (listTraget == null)
                {
                    listTraget = DropDownTeamSelect.gameObject.AddComponent<UI_TutorialButtonFocusTarget>();
                }

                // The key is unique per group. Group 3 gets EDITOR_TEAM_SELECT_GROUP_3, and its
                // template below gets EDITOR_TEAM_SELECT_GROUP_3_ITEM.
                listTraget.UpdateTargetKey("EDITOR_TEAM_SELECT_GROUP_" + GroupID.ToString());

                UI_TutorialDropListFocusTarget itemTraget = DropDownTeamSelect.template.GetComponent<UI_TutorialDropListFocusTarget>();
                if (itemTraget == null)
                {
                    itemTraget = DropDownTeamSelect.template.gameObject.AddComponent<UI_TutorialDropListFocusTarget>();
                }

                itemTraget.UpdateTargetKey("EDITOR_TEAM_SELECT_GROUP_" + GroupID.ToString() + "_ITEM");


                ScrollRect sr = DropDownTeamSelect.template.GetComponent<ScrollRect>();
                if (sr != null)
                {
                    // The first child of the template's scroll content gets a drop-list item focus
                    // target, again only if it has none.
                    Transform itemViewport = sr.content.GetChild(0);
                    if (itemViewport != null)
                    {
                        if (itemViewport.GetComponent<UI_TutorialButtonDropListFocusTargetItem>() == null)
                        {
                            itemViewport.gameObject.AddComponent<UI_TutorialButtonDropListFocusTargetItem>();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The selected option index is passed straight through as the team ID for this row's troop
        /// group.
        /// </summary>
        public void OnChangeTeamOfTroopGroup(int val)
        {
            CurrentBaseT<TroopTeamMgr>.current.SetTroopGroupTeam(TroopGroupID, val);
        }
    }
}
