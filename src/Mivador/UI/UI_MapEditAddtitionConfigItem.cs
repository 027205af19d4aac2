/*
 * One editable row for an AdditionPropertyItem. Assigning Item keeps the source and builds a
 * separate instance through the copy constructor. The widgets read and edit that copy, and each
 * edit calls ApplyChange to write the copy's PropertyValue back to the source. Init picks the
 * widget by property type: a text field with integer, decimal or free content, a troop-group
 * dropdown, or only the title for Boolean and Vector3.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapEditAddtitionConfigItem : MonoBehaviour
    {
        public Text TxtParamTitle;
        public GameObject GORoot;
        public InputField InputParamValue;
        public Dropdown DropdownParamGroupID;

        AdditionPropertyItem _Item;
        AdditionPropertyItem _DuplicateItem;
        /// <summary>
        /// The getter returns the copy, not the object that was assigned. Assigning null clears
        /// both and hides the row through Init.
        /// </summary>
        public AdditionPropertyItem Item {
            get
            {
                return _DuplicateItem;
            }
            set
            {
                _Item = value;
                if (value != null)
                {
                    _DuplicateItem = new AdditionPropertyItem(value);
                }
                else
                {
                    _DuplicateItem = null;
                }
                Init();
            }
        }
        public List<int> ListTroopGroupID;
        public void Init()
        {
            if (Item == null)
            {
                GORoot.SetActive(false);
                return;
            }
            else
            {
                GORoot.SetActive(true);
                if (TxtParamTitle != null)
                {
                    TxtParamTitle.text = Item.PropertyTitle;
                }
                switch (Item.PropertyType)
                {
                    case AdditionPropertyItem.EnumPropertyType.Int:
                        InitInputParamValueAndType(Item.PropertyValue, InputField.ContentType.IntegerNumber);
                        break;
                    case AdditionPropertyItem.EnumPropertyType.Float:
                        InitInputParamValueAndType(Item.PropertyValue, InputField.ContentType.DecimalNumber);
                        break;
                    case AdditionPropertyItem.EnumPropertyType.String:
                        InitInputParamValueAndType(Item.PropertyValue, InputField.ContentType.Standard);
                        break;
                    case AdditionPropertyItem.EnumPropertyType.GroupID:
                        InitInputGroupID(Item.GetGroupID());
                        break;
                    // Boolean and Vector3 properties show only the title, and the input widgets
                    // are hidden.
                    case AdditionPropertyItem.EnumPropertyType.Boolean:
                        HideInputWidgets();
                        break;
                    case AdditionPropertyItem.EnumPropertyType.Vector3:
                        HideInputWidgets();
                        break;
                    // Any other type leaves the widgets in whatever state the row was last in.
                    default:
                        break;
                }
            }            
        }

        private void HideInputWidgets()
        {
            if (InputParamValue != null)
            {
                InputParamValue.gameObject.SetActive(false);
            }
            if (DropdownParamGroupID != null)
            {
                DropdownParamGroupID.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Sets the text without firing onValueChanged, so filling the row does not write back. The
        /// listeners are then replaced so that a reused row never stacks handlers.
        /// </summary>
        private void InitInputParamValueAndType(string val, InputField.ContentType ty)
        {
            if (InputParamValue != null)
            {
                InputParamValue.gameObject.SetActive(true);
                InputParamValue.SetTextWithoutNotify(Item.PropertyValue);
                InputParamValue.contentType = ty;
                InputParamValue.onValueChanged.RemoveAllListeners();
                InputParamValue.onValueChanged.AddListener(OnSetParamValue);
            }
            if (DropdownParamGroupID != null)
            {
                DropdownParamGroupID.gameObject.SetActive(false);
            }
        }

        private void InitInputGroupID(int gid)
        {
            if (DropdownParamGroupID != null)
            {
                DropdownParamGroupID.gameObject.SetActive(true);
                List<string> opt = new List<string>();
                if (CrossSceneEnvironmentVariables.Current != null)
                {
                    // The group list comes from CrossSceneEnvironmentVariables when that is
                    // available. Otherwise the ListTroopGroupID already on the component is used.
                    ListTroopGroupID = new List<int>(CrossSceneEnvironmentVariables.Current.ListTroopGroup);
                }
                foreach (var v in ListTroopGroupID)
                {
                    opt.Add(GameUtility.TroopGroupId2Name(v, false));
                }
                DropdownParamGroupID.options.Clear();
                DropdownParamGroupID.AddOptions(opt);
                // The dropdown index is the group's position in ListTroopGroupID. OnSetGroupID
                // maps it back the same way.
                DropdownParamGroupID.SetValueWithoutNotify(ListTroopGroupID.IndexOf(gid));
                DropdownParamGroupID.onValueChanged.RemoveAllListeners();
                DropdownParamGroupID.onValueChanged.AddListener(OnSetGroupID);
            }
            if (InputParamValue != null)
            {
                InputParamValue.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// val is a dropdown index, not a group ID. For example, index 2 selects
        /// ListTroopGroupID[2].
        /// </summary>
        public void OnSetGroupID(int val)
        {
            var gid = ListTroopGroupID[val];
            if (Item != null)
            {
                Item.SetGroupID(gid);
            }
            ApplyChange();
        }

        public void OnSetParamValue(string val)
        {
            if (Item != null)
            {
                Item.PropertyValue = val;
            }
            ApplyChange();
        }

        /// <summary>
        /// Copies only PropertyValue from the copy to the source, so both must be set. Other fields
        /// changed on the copy stay there.
        /// </summary>
        public void ApplyChange()
        {
            _Item.PropertyValue = _DuplicateItem.PropertyValue;
        }
    }
}
