/*
 * Shows one local parameter of the edited process in the builder's list. Init fills in the name,
 * type text and an optional icon, and sets up either a typed input field or a True/False dropdown
 * for the initial value. Edits are stored as strings through the base class's
 * OnChangeInitValue(string), which also raises ActionOnValueChanged; dropdown indices are
 * converted to "True" or "False" first. The remove button asks the controller to drop the
 * parameter from the process and refresh the unit rows.
 */
using Mivador.UI;
using System.Collections.Generic;
using UnityEngine;
using Mivador;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapEditParamItem : UI_MapEditParamItemBase
    {
        public UI_MapEditLogicBuilderController _Controller;
        // 初始化值
        public InputField ParamInitValue;
        public Dropdown ParamInitValueDropdown;

        /// <summary>
        /// Null data leaves the row untouched. When a unit is given, the icon comes from its
        /// parameter with the same name. Otherwise, as with the controller's Init(param) call, the
        /// icon is set to null.
        /// </summary>
        public override void Init(ParamUnitSaveData data, MapEditAIUnit unit = null)
        {
            if(data == null)
            {
                return;
            }
            this._Data = data;

            UnitParamItem item = null;
            if(unit != null)
            {
                item = unit.ListUnitParam.Find(i => i.ParamName == data.ParamName);
            }


            //設置 UI
            if (this.ParamName != null)
            {
                this.ParamName.text = data.ParamName;
            }
            if (this.ImgParamIcon != null)
            {
                Sprite sprite = null;
                if(item != null)
                {
                    sprite = item.ParamIcon;
                }
                this.ImgParamIcon.sprite = sprite;
            }

            if (this.TxtParamType != null)
            {
                this.TxtParamType.text = data.ParamType.ToString();
            }

            // 設置初始值
            if (ParamInitValue != null)
            {
                // Listeners are cleared before wiring so that re-running Init does not stack
                // handlers. The text is set without notify so that loading a value does not count
                // as an edit.
                this.ParamInitValue.onValueChanged.RemoveAllListeners();
                this.ParamInitValue.gameObject.SetActive(true);

                // INT and FLOAT limit typing to numbers, STRING accepts any text, and other types
                // hide the input.
                switch (data.ParamType)
                {
                    case EnumParamType.INT:
                        ParamInitValue.contentType = InputField.ContentType.IntegerNumber;
                        break;
                    case EnumParamType.FLOAT:
                        ParamInitValue.contentType = InputField.ContentType.DecimalNumber;
                        break;
                    case EnumParamType.STRING:
                        ParamInitValue.contentType = InputField.ContentType.Standard;
                        break;
                    default:
                        {
                            this.ParamInitValue.gameObject.SetActive(false);
                        }
                        break;
                }

                if (!string.IsNullOrEmpty(this._Data.ParamValue))
                {
                    this.ParamInitValue.SetTextWithoutNotify(_Data.ParamValue);
                }
                this.ParamInitValue.onValueChanged.AddListener(OnChangeInitValue);
            }
            if (ParamInitValueDropdown != null)
            {
                this.ParamInitValueDropdown.onValueChanged.RemoveAllListeners();
                this.ParamInitValueDropdown.gameObject.SetActive(true);
                this.ParamInitValueDropdown.ClearOptions();

                // 列出參數
                List<string> options = new List<string>();
                switch (data.ParamType)
                {
                    case EnumParamType.BOOL:
                        {
                            options.Add("True");
                            options.Add("False");
                            this.ParamInitValueDropdown.AddOptions(options);
                            // "True" selects option 0; any other value, empty included, selects
                            // option 1 (False).
                            if (this._Data.ParamValue == true.ToString())
                            {
                                this.ParamInitValueDropdown.SetValueWithoutNotify(0);
                            }
                            else
                            {
                                this.ParamInitValueDropdown.SetValueWithoutNotify(1);
                            }
                        }
                        break;
                    default:
                        {
                            this.ParamInitValueDropdown.gameObject.SetActive(false);
                        }
                        break;
                }
                
                

                // The int overload is bound here, so dropdown selections pass through the
                // conversion below.
                this.ParamInitValueDropdown.onValueChanged.AddListener(OnChangeInitValue);
            }
            
        }

        /// <summary>
        /// 初始化值
        /// </summary>
        /// <param name="val"></param>
        public virtual void OnChangeInitValue(int val)
        {
            if (_Data == null)
            {
                return;
            }
            // Example: index 0 becomes "True" and index 1 becomes "False"; the string overload
            // then stores and announces it. Non-BOOL types ignore dropdown changes.
            switch (_Data.ParamType)
            {
                case EnumParamType.BOOL:
                    {
                        OnChangeInitValue((val == 0).ToString());
                    }
                    break;
            }
        }


        


        /// <summary>
        /// 移除此參數
        /// </summary>
        public void OnRemoveItem()
        {
            // The controller removes both the data and this row, then refreshes every unit's
            // parameters.
            this._Controller.RemoveParamUnit(this);
        }
    }
}
