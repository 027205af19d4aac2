/*
 * Edits a troop-evacuation-count win/lose condition by storing string values under CHECKING_TYPE,
 * CHECK_TROOP_GROUP_ID and CHECKING_EVACUATED in Condition.DictParams.Dict. Init restores the
 * checking type first, since UpdateCheckingTroopGroupID uses it to choose between troop group
 * names and numbered team entries, and then restores the evacuation count. Handlers write only
 * keys that already exist. Changing the type rebuilds the target list and saves its index again.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Mivador.UI
{
    public class UI_MapEditCondition_TroopEvacuate : UI_MapEditCondition_Base
    {
        public Dropdown DropdownCheckTroopGroupID;
        public Dropdown DropdownCheckingType;
        public InputField InputEvacuateCount;

        protected GameWinLost_TroopEvacuateCount.EnumCheckingType CheckingType;

        public System.Collections.Generic.List<int> ListTroopGroupID;

        public override void Init()
        {
            if (DropdownCheckingType != null && Condition.DictParams.Dict.TryGetValue("CHECKING_TYPE", out var s))
            {
                // Option labels come from GameWinLost_AllTroopDie's enum names, while the stored
                // text is parsed into GameWinLost_TroopEvacuateCount's enum, so dropdown index i
                // is cast straight to that enum's value i.
                var enumNames = Enum.GetNames(typeof(GameWinLost_AllTroopDie.EnumCheckingType));

                for (int i = 0; i < enumNames.Length; i++)
                {
                    enumNames[i] = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", $"Sandbox_Condition_CheckType_{enumNames[i]}");
                }
                // Listeners are cleared before the options change and added back last, so repeated
                // Init calls leave only one handler.
                DropdownCheckingType.onValueChanged.RemoveAllListeners();
                DropdownCheckingType.ClearOptions();
                DropdownCheckingType.AddOptions(new System.Collections.Generic.List<string>(enumNames));
                if (Enum.TryParse(s, out CheckingType))
                {
                    DropdownCheckingType.SetValueWithoutNotify((int)CheckingType);
                }

                DropdownCheckingType.onValueChanged.AddListener(OnChangeCheckingType);
            }

            // Must follow the checking-type restore because it reads CheckingType to pick the
            // options.
            UpdateCheckingTroopGroupID();

            if (InputEvacuateCount != null && Condition.DictParams.Dict.TryGetValue("CHECKING_EVACUATED", out var s2))
            {
                InputEvacuateCount.onValueChanged.RemoveAllListeners();
                // Restricts typing to integers; int.Parse below throws if the stored count is not
                // an integer and normalizes it, e.g. 007 is shown as 7.
                InputEvacuateCount.contentType = InputField.ContentType.IntegerNumber;
                InputEvacuateCount.SetTextWithoutNotify(int.Parse(s2).ToString());

                InputEvacuateCount.onValueChanged.AddListener(OnChangeEvacuateCount);
            }

        }

        public void UpdateCheckingTroopGroupID()
        {
            // CHECK_TROOP_GROUP_ID holds a dropdown index and must parse as an int for the restore
            // below.
            if (DropdownCheckTroopGroupID != null && Condition.DictParams.Dict.TryGetValue("CHECK_TROOP_GROUP_ID", out var s))
            {
                var groups = new System.Collections.Generic.List<string>();

                switch (CheckingType)
                {
                    case GameWinLost_TroopEvacuateCount.EnumCheckingType.Group:
                        // If no current environment exists, the list from the previous build is
                        // reused.
                        if (CrossSceneEnvironmentVariables.Current != null)
                        {
                            ListTroopGroupID = new System.Collections.Generic.List<int>(CrossSceneEnvironmentVariables.Current.ListTroopGroup);
                        }

                        foreach (var id in ListTroopGroupID)
                        {
                            groups.Add(GameUtility.TroopGroupId2Name(id, false));
                        }
                        break;

                    case GameWinLost_TroopEvacuateCount.EnumCheckingType.Team:
                        // One numbered entry per team, e.g. TotalGroupCount 2 gives a fixed label
                        // followed by 1 and by 2.
                        var allGroup = CurrentBaseT<TroopTeamMgr>.current.TotalGroupCount;
                        for (int i = 0; i < allGroup; i++)
                        {
                            groups.Add("阵营 " + (i + 1));
                        }
                        break;
                }


                DropdownCheckTroopGroupID.ClearOptions();
                DropdownCheckTroopGroupID.AddOptions(groups);
                DropdownCheckTroopGroupID.onValueChanged.RemoveAllListeners();

                // No notification, so restoring the index does not call OnChangeCheckTroopGroupID.
                DropdownCheckTroopGroupID.SetValueWithoutNotify(int.Parse(s));
                DropdownCheckTroopGroupID.onValueChanged.AddListener(OnChangeCheckTroopGroupID);
            }
        }

        public void OnChangeCheckTroopGroupID(int val)
        {
            if (Condition != null)
            {
                if (Condition.DictParams.Dict.ContainsKey("CHECK_TROOP_GROUP_ID"))
                {
                    // Stores the option index, not a group ID; in Group mode it points into
                    // ListTroopGroupID.
                    Condition.DictParams.Dict["CHECK_TROOP_GROUP_ID"] = val.ToString();
                }
            }
        }

        public void OnChangeCheckingType(int val)
        {
            if (Condition != null)
            {
                if (Condition.DictParams.Dict.ContainsKey("CHECKING_TYPE"))
                {
                    CheckingType = (GameWinLost_TroopEvacuateCount.EnumCheckingType)val;
                    Condition.DictParams.Dict["CHECKING_TYPE"] = CheckingType.ToString();
                    UpdateCheckingTroopGroupID();
                    // Saves the target dropdown's value again after its options were rebuilt, so
                    // the stored index matches what the dropdown now shows.
                    if (DropdownCheckTroopGroupID != null && Condition.DictParams.Dict.ContainsKey("CHECK_TROOP_GROUP_ID"))
                    {
                        Condition.DictParams.Dict["CHECK_TROOP_GROUP_ID"] = DropdownCheckTroopGroupID.value.ToString();
                    }
                }
            }
        }

        public void OnChangeEvacuateCount(string val)
        {
            if (Condition != null)
            {
                if (Condition.DictParams.Dict.ContainsKey("CHECKING_EVACUATED"))
                {
                    // The text is stored only when it is an integer, so an empty field or a lone
                    // "-" is not saved.
                    if (int.TryParse(val, out _))
                    {
                        Condition.DictParams.Dict["CHECKING_EVACUATED"] = val;
                    }
                }
            }
        }

    }
}
