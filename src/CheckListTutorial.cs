/*
 * Forwards add, complete and clear-all checklist calls to the static CheckListTutorialController
 * instance, whose Awake must have set it before any call.
 */
using UnityEngine;

public class CheckListTutorial : MonoBehaviour {

    public void AddTutorialUnit(string tutorial_text, bool block_tag = false)
    {
        CheckListTutorialController._instance.AddTutorialUnit(tutorial_text, block_tag);
    }
    public void CompleteTutorialUnit(int index)
    {
        CheckListTutorialController._instance.CompleteTutorialUnit(index);
    }

    public void RemoveAllCheckListUnit()
    {
        CheckListTutorialController._instance.RemoveAllCheckListUnit();
    }
}
