/// <summary>
/// Maps each Table value to the localization table name passed to LocalizeUtil lookups, such as
/// Data_Name, which GameUtility uses for group names. Data tables take values 0 to 4 and UI tables
/// start at 100; any value outside the switch returns an empty string.
/// </summary>
public class LocalizeDB
{
    public enum Table
    {
        // 角色 A
        Data_Ability,
        // 角色 L
        Data_LevelProfile,
        Data_Name,
        Data_Equipment,
        Data_Portrait,
        // UI 100 
        UI_Element = 100,
        UI_Tips
    }

    public static string GetTableName(Table target_table)
    {
        switch (target_table)
        {
            case Table.Data_Ability:
                return "Data_Ability";
            case Table.Data_LevelProfile:
                return "Data_LevelProfile";
            case Table.Data_Name:
                return "Data_Name";
            case Table.Data_Equipment:
                return "Data_Equipment";
            case Table.Data_Portrait:
                return "Data_Portrait";
            case Table.UI_Element:
                return "UI_Element";
            case Table.UI_Tips:
                return "UI_Tips";
            default:
                return string.Empty;
        }
    }
}
