/*
 * Edits one parameter of a logic unit. Its saved value is a string holding either a literal or,
 * when IsParamReference is set, the name of a local parameter. UpdateValues rebuilds the reference
 * toggle, the dropdown and the input field from the saved data. The dropdown lists either
 * True/False for booleans or the names of local parameters of the same type, taken from the
 * controller's groups. Change handlers write straight into the saved data, and Refresh drops a
 * reference back to the type's default value when no local parameter of that type remains.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace Mivador.UI
{
    /// <summary>
    /// 運作單元參數的 UI ，可以調整數值或是引用全域/本地參數
    /// </summary>
    public class UI_MapEditLogicUnitParamItem : MonoBehaviour
    {
        // 參數名稱
        public Text ParamName;
        // 參數類型
        public Text TxtParamType;
        public InputField ParamInitValue;
        public Dropdown ParamInitValueDropdown;

        // 要不要引用參數
        public Toggle TogIsParamReference;

        public ParamItemSaveData _Data;

        public UI_MapEditLogicBuilderController _Controller;

        /// <summary>
        /// Copied from the unit definition in Init. It decides which controls are shown and which
        /// local parameters can be referenced.
        /// </summary>
        public EnumParamType ParamType;

        /// <summary>
        /// The controller's local parameter rows, grouped by type; null when no controller is set.
        /// </summary>
        public Dictionary<EnumParamType, List<UI_MapEditParamItem>> ReferenceParamDict
        {
            get
            {
                if(_Controller != null)
                {
                    return _Controller.DictParamItem;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// The names shown in the reference dropdown, in option order. OnChangeReferenceValue maps
        /// a selected index back to a name through this list.
        /// </summary>
        public List<string> ValidParamList;
        
        /// <summary>
        /// 腳本單元參數
        /// </summary>
        /// <param name="data"></param>
        /// <param name="item"></param>
        public void Init(ParamItemSaveData data, UnitParamItem item)
        {
            if (data == null)
            {
                return;
            }

            this._Data = data;

            // Null data returns early without touching the UI. item supplies the type and title,
            // and data supplies the current value.
            this.ParamType = item.ParamType;
            //設置 UI
            if(ParamName != null)
            {
                this.ParamName.text = item.ParamTitle;
            }
            if(TxtParamType != null)
            {
                this.TxtParamType.text = ParamType.ToString();
            }
            UpdateValues();


            
        }

        public void UpdateValues()
        {
            if (this.TogIsParamReference != null)
            {
                // Listeners are removed, the state is set without notify, and the listener is
                // added back. Repeated updates therefore neither fire OnChangeIsReference nor
                // stack handlers.
                this.TogIsParamReference.onValueChanged.RemoveAllListeners();
                this.TogIsParamReference.SetIsOnWithoutNotify(this._Data.IsParamReference);
                this.TogIsParamReference.onValueChanged.AddListener(OnChangeIsReference);

                // Referencing is offered only while at least one local parameter of this type
                // exists. This keeps the reference list non-empty whenever the toggle is switched
                // on.
                this.TogIsParamReference.interactable = CheckReference();
            }
            if (this._Data.IsParamReference)
            {
                SetReferenceDropdown();
            }
            else
            {
                SetValueDropdown();
            }
            // input
            SetValueInput();
        }


        public void Refresh()
        {
            // Example: an INT parameter referencing "hp" loses the last INT local parameter. The
            // flag is cleared and the value is reset to the INT default before the controls are
            // rebuilt.
            if(!CheckReference() && this._Data.IsParamReference)
            {
                this._Data.IsParamReference = false;
                this._Data.ParamValue = LogicUnitUtilities.GetInitValueStr(ParamType);
            }

            UpdateValues();
        }

        /// <summary>
        /// True only when the controller holds at least one local parameter row of this parameter's
        /// type.
        /// </summary>
        public bool CheckReference()
        {
            List<UI_MapEditParamItem> paramlist;
            if(this.ReferenceParamDict.TryGetValue(ParamType, out paramlist) && paramlist.Count > 0)
            {
                return true;
            }
            return false;
        }


        // 設置下拉選單
        private void SetValueDropdown()
        {
            // 檢查
            if (this.ParamInitValueDropdown == null)
            {
                return;
            }

            this.ParamInitValueDropdown.onValueChanged.RemoveAllListeners();
            this.ParamInitValueDropdown.gameObject.SetActive(true);
            this.ParamInitValueDropdown.ClearOptions();

            // 列出參數
            List<string> options = new List<string>();


            // Only BOOL uses this dropdown for literals. Other types hide it, but the listener is
            // still added.
            switch (this.ParamType)
            {
                case EnumParamType.BOOL:
                    {
                        options.Add("True");
                        options.Add("False");
                        this.ParamInitValueDropdown.AddOptions(options);
                        // Index 0 is chosen only when the value equals "True", as produced by
                        // bool.ToString(). Any other text, empty included, selects False.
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



            this.ParamInitValueDropdown.onValueChanged.AddListener(OnChangeInitValue);
        }
        // 設置輸入欄位
        private void SetValueInput()
        {
            // 檢查
            if (this.ParamInitValue == null)
            {
                return;
            }

            this.ParamInitValue.onValueChanged.RemoveAllListeners();
            this.ParamInitValue.gameObject.SetActive(true);

            // The number types restrict typing through contentType. Other types, BOOL included,
            // hide the input.
            switch (this.ParamType)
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

            // An empty value leaves the field's existing text in place.
            if (!string.IsNullOrEmpty(this._Data.ParamValue))
            {
                this.ParamInitValue.SetTextWithoutNotify(this._Data.ParamValue);
            }
            this.ParamInitValue.onValueChanged.AddListener(OnChangeInitValue);
        }

        private void SetReferenceDropdown()
        {
            // 檢查
            if (this.ParamInitValueDropdown == null)
            {
                return;
            }

            this.ParamInitValueDropdown.onValueChanged.RemoveAllListeners();
            this.ParamInitValueDropdown.gameObject.SetActive(true);
            this.ParamInitValueDropdown.ClearOptions();

            // 列出參數
            ValidParamList = new List<string>();

            List<UI_MapEditParamItem> paramlist;
            // Options follow the order in which rows of this type were added. A type with no group
            // gives an empty list.
            if (this.ReferenceParamDict.TryGetValue(this.ParamType, out paramlist))
            {
                foreach (var param in paramlist)
                {
                    ValidParamList.Add(param._Data.ParamName);
                }
            }

            this.ParamInitValueDropdown.AddOptions(ValidParamList);
            if (!string.IsNullOrEmpty(this._Data.ParamValue))
            {
                // Selects the option whose name equals the saved value.
                this.ParamInitValueDropdown.SetValueWithoutNotify(ValidParamList.IndexOf(this._Data.ParamValue));
            }

            this.ParamInitValueDropdown.onValueChanged.AddListener(OnChangeReferenceValue);
        }


        /// <summary>
        /// 初始化值
        /// </summary>
        /// <param name="val"></param>
        public void OnChangeInitValue(int val)
        {
            if (_Data == null)
            {
                return;
            }
            switch (ParamType)
            {
                // Dropdown index 0 stores "True" and index 1 stores "False"; other types ignore
                // dropdown changes.
                case EnumParamType.BOOL:
                    {
                        this._Data.ParamValue = (val == 0).ToString();
                    }
                    break;
            }
        }

        public void OnChangeInitValue(string val)
        {
            if(this._Data == null)
            {
                return;
            }
            // Input text is stored exactly as typed; the content type set in SetValueInput limits
            // what can be entered.
            this._Data.ParamValue = val;
        }

        public void OnChangeReferenceValue(int val)
        {
            if(this._Data == null)
            {
                return;
            }
            // The index must be valid for the list built by the last SetReferenceDropdown call.
            this._Data.ParamValue = this.ValidParamList[val];
        }

        public void OnChangeIsReference(bool val)
        {
            _Data.IsParamReference = val;

            // Switching on fills the dropdown and stores the first local name. Switching off
            // resets the value to the type default and restores the literal controls.
            if (val)
            {
                SetReferenceDropdown();
                OnChangeReferenceValue(0);
            }
            else
            {
                _Data.ParamValue = LogicUnitUtilities.GetInitValueStr(ParamType);
                SetValueDropdown();
                SetValueInput();
            }
        }

       

      
    }
}
