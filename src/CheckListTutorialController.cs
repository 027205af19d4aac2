/*
 * Checklist controller for tutorial prompts: Awake stores this object in a static field for global
 * access, and the API appends entries at the end of the list, completes one by index, or clears
 * them all.
 */
using UnityEngine;

public class CheckListTutorialController : CheckListController {


    public static CheckListTutorialController _instance;

    void Awake()//用于静态单例生成  
    {
        _instance = this;
    }

    string localizedTableName = "localization";

    #region API
    public void AddTutorialUnit(string tutorial_text, bool block_tag = false)
    {
        string tutorial_text_loc = tutorial_text;
        int index = CheckListUnits.Count;
        AddCheckListUnit(tutorial_text_loc, index, block_tag);
    }
    public void CompleteTutorialUnit(int index)
    {
        CompleteCheckListUnit(index);
    }

    public override void RemoveAllCheckListUnit()
    {
        base.RemoveAllCheckListUnit();
    }
    #endregion
}
