/*
 * Declares the serializable tip record (skill ID plus two text fields) and static helpers that
 * return the text a possess checklist shows for a tip or for a locked entry.
 */
using UnityEngine;

public class CheckListData_Possess : CheckListData
{
    [System.Serializable]
    public struct TipData
    {
        public string SkillID;
        public string CNText;
        public string ENText;
    }

    public const string LockTextCN = "未掌握";
    public const string LockTextEN = "Skill Not Required";

    public static string GetLocalizedTipText(TipData tip_data)
    {
        return tip_data.CNText;
    }

    public static string GetLocalizedLockText()
    {
       return LockTextCN;
    }
}
