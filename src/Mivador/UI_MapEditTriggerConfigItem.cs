/*
 * Edits the building group ID of the trigger currently selected in the map editor. The panel
 * starts hidden and is shown only while a trigger is selected; each selection refills the input
 * field. An edited ID is applied by handing the old info and a changed duplicate to the map
 * editor, then pointing the selection at the duplicate. Message handlers stay registered for the
 * object's whole lifetime.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador
{
    public class UI_MapEditTriggerConfigItem : MonoBehaviour
    {
        public InputField InputFieldTriggerBuildingGroup;

        bool _OnInit = false;
        bool _isActive = false;

        private void Awake()
        {
            Share<MessageCenter>.shared.Register(this);
            // Hidden until a selection message reports a selected trigger.
            gameObject.SetActive(false);
        }

        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        [OnMessage("WM_MAP_EDITOR_TRIGGER_SELECTED")]
        public void ToggleVisibility(object w, object l)
        {
            bool isSelected = MapEditTriggerSelector.SelectedTrigger != null;
            gameObject.SetActive(isSelected);
            if (isSelected)
            {
                UpdateUI();
            }
        }

        public void UpdateUI()
        {
            if(MapEditTriggerSelector.SelectedTrigger == null)
            {
                return;
            }
            var trigger = MapEditTriggerSelector.SelectedTrigger;
            // Triggers without info have nothing to edit, so the field is left as it is.
            if(trigger.HasTriggerInfo == false)
            {
                return;
            }

            // While this flag is true, OnBuildingGroupChange returns early, so no callback raised
            // while the field is being filled can write a value back.
            _OnInit = true;
            ItemTriggerInfo info = MapEditTriggerSelector.SelectedTrigger.Info;
            if (InputFieldTriggerBuildingGroup != null)
            {
                // Old listeners are removed before adding the new one, so repeated selections do
                // not stack handlers that would each apply the edit.
                InputFieldTriggerBuildingGroup.onEndEdit.RemoveAllListeners();
                InputFieldTriggerBuildingGroup.text = info.GroupID;
                InputFieldTriggerBuildingGroup.onEndEdit.AddListener((string id) => { OnBuildingGroupChange(id); });
            }
            _OnInit = false;
        }

        public void OnBuildingGroupChange(string GroupID)
        {
            if(MapEditTriggerSelector.SelectedTrigger == null)
            {
                return;
            }
            var trigger = MapEditTriggerSelector.SelectedTrigger;
            if (trigger.HasTriggerInfo == false)
            {
                return;
            }
            if (_OnInit)
            {
                return;
            }
            var trgInfo = trigger.Info;
            // Ending an edit without changing the ID makes no update.
            if(trgInfo.GroupID == GroupID)
            {
                return;
            }

            // The stored info is left untouched. The editor receives both the old and the new
            // info, and only afterwards does the selection switch to the new object.
            var newInfo = trgInfo.Duplicate();
            newInfo.GroupID = GroupID;
            TestTiledMapEdit.current.UpdateTrigger(trgInfo, newInfo);
            MapEditTriggerSelector.SelectedTrigger.Info = newInfo;
        }

        [OnMessage("WM_MAP_EDITOR_MODE_CHANGE")]
        public void ToggleActivate(object w, object l)
        {
            string mode = w as string;
            _isActive = (mode == "Select_TRIGGER");
        }

        public void OnClickDelete()
        {
            TestTiledMapEdit.current.RemoveTrigger(MapEditTriggerSelector.SelectedTrigger);
        }

    }
}
