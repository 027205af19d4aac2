/*
 * Edits an all-troops-die win/lose condition by reading and writing string values in
 * Condition.DictParams.Dict under CHECKING_TYPE, CHECK_TROOP_GROUP_ID, ENABLE_TYPE_CHECK and
 * IGNORE_TROOP_TYPE. Init restores the checking type first because UpdateCheckingTroopGroupID uses
 * CheckingType to choose the target options: troop group names for Group, or one numbered entry
 * per team for Team. Each handler writes only keys that already exist, so the panel never adds
 * keys. Changing the checking type rebuilds the target dropdown and saves its index again.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Mivador.UI
{
    public class UI_MapEditCondition_AllTroopDie : UI_MapEditCondition_Base
    {
        public Dropdown DropdownCheckTroopGroupID;
        public Dropdown DropdownCheckingType;
        public Toggle TogEnableTypeCheck;

        protected GameWinLost_AllTroopDie.EnumCheckingType CheckingType;

        /// <summary>
        /// Group IDs behind the Group-mode options, in option order; the stored
        /// CHECK_TROOP_GROUP_ID is an index into this list, not a group ID.
        /// </summary>
        public System.Collections.Generic.List<int> ListTroopGroupID;

        public override void Init()
        {
            if (DropdownCheckingType != null && Condition.DictParams.Dict.TryGetValue("CHECKING_TYPE", out var s))
            {
                var enumNames = Enum.GetNames(typeof(GameWinLost_AllTroopDie.EnumCheckingType));

                // Each enum name becomes its localized label, e.g. Group is looked up as
                // Sandbox_Condition_CheckType_Group; Enum.GetNames orders names by value, so
                // option index i matches enum value i when the values run 0, 1, 2.
                for (int i = 0; i < enumNames.Length; i++)
                {
                    enumNames[i] = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", $"Sandbox_Condition_CheckType_{enumNames[i]}");
                }
                // Listeners are removed before the options are rebuilt and added back at the end,
                // so calling Init again does not stack duplicate handlers.
                DropdownCheckingType.onValueChanged.RemoveAllListeners();
                DropdownCheckingType.ClearOptions();
                DropdownCheckingType.AddOptions(new System.Collections.Generic.List<string>(enumNames));
                // If the stored text does not parse, the dropdown keeps its current selection and
                // CheckingType keeps its previous value.
                if (Enum.TryParse(s, out CheckingType))
                {
                    DropdownCheckingType.SetValueWithoutNotify((int)CheckingType);
                }

                DropdownCheckingType.onValueChanged.AddListener(OnChangeCheckingType);
            }

            UpdateCheckingTroopGroupID();

            if (TogEnableTypeCheck != null && Condition.DictParams.Dict.TryGetValue("ENABLE_TYPE_CHECK", out var s2))
            {
                TogEnableTypeCheck.onValueChanged.RemoveAllListeners();
                // bool.Parse accepts the True and False text that OnToggleTypeCheck writes, and
                // throws on anything else.
                TogEnableTypeCheck.SetIsOnWithoutNotify(bool.Parse(s2));

                TogEnableTypeCheck.onValueChanged.AddListener(OnToggleTypeCheck);
            }
        }

        public void UpdateCheckingTroopGroupID()
        {
            // The stored value goes through int.Parse below, so it must be an integer string
            // holding an option index.
            if (DropdownCheckTroopGroupID != null && Condition.DictParams.Dict.TryGetValue("CHECK_TROOP_GROUP_ID", out var s))
            {
                var groups = new System.Collections.Generic.List<string>();

                switch (CheckingType)
                {
                    case GameWinLost_AllTroopDie.EnumCheckingType.Group:
                        if (CrossSceneEnvironmentVariables.Current != null)
                        {
                            ListTroopGroupID = new System.Collections.Generic.List<int>(CrossSceneEnvironmentVariables.Current.ListTroopGroup);
                        }

                        foreach (var id in ListTroopGroupID)
                        {
                            groups.Add(GameUtility.TroopGroupId2Name(id, false));
                        }
                        break;

                    case GameWinLost_AllTroopDie.EnumCheckingType.Team:
                        // Team mode lists a fixed label plus a 1-based number for each team, e.g.
                        // TotalGroupCount 3 gives entries numbered 1, 2 and 3.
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

                // Set without notify so restoring the saved index does not run
                // OnChangeCheckTroopGroupID and rewrite the dictionary.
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
                    CheckingType = (GameWinLost_AllTroopDie.EnumCheckingType)val;
                    Condition.DictParams.Dict["CHECKING_TYPE"] = CheckingType.ToString();
                    UpdateCheckingTroopGroupID();
                    // After the options are replaced, the dropdown's value is saved again so
                    // CHECK_TROOP_GROUP_ID matches the entry the rebuilt list shows.
                    if (DropdownCheckTroopGroupID != null && Condition.DictParams.Dict.ContainsKey("CHECK_TROOP_GROUP_ID"))
                    {
                        Condition.DictParams.Dict["CHECK_TROOP_GROUP_ID"] = DropdownCheckTroopGroupID.value.ToString();
                    }
                }
            }
        }

        public void OnToggleTypeCheck(bool enable)
        {
            if (Condition != null)
            {
                if (Condition.DictParams.Dict.ContainsKey("ENABLE_TYPE_CHECK"))
                {
                    Condition.DictParams.Dict["ENABLE_TYPE_CHECK"] = enable.ToString();
                }
                // Enabling the type check stores the CARRIER unit type as the type to ignore, and
                // disabling it stores NONE.
                if (Condition.DictParams.Dict.ContainsKey("IGNORE_TROOP_TYPE"))
                {
                    if (enable)
                    {
                        Condition.DictParams.Dict["IGNORE_TROOP_TYPE"] = Unit.TroopUnit.TroopUnitTypeEnum.CARRIER.ToString();
                    }
                    else
                    {
                        Condition.DictParams.Dict["IGNORE_TROOP_TYPE"] = Unit.TroopUnit.TroopUnitTypeEnum.NONE.ToString();
                    }
                }
            }
        }
    }
}
