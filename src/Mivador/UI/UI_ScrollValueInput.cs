/*
 * Edits one number through a scrollbar, a slider and an input field, with a text view shown
 * outside edit mode. It keeps two values: _value, the committed one, and _tempValue, the pending
 * one that Value returns and the controls edit. Direct keeps the edit controls up and applies
 * every change, Click opens them from BtnValueChange and applies changes as the user drags or
 * types, and ClickConfirm holds changes until BtnConfirmChange. SetSetting builds the step-aligned
 * range, step count and optional mapping that OnUpdateScrollValue and UpdateScrollValue use to
 * convert between control position and value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_ScrollValueInput : MonoBehaviour
    {
        public enum EnumInputType
        {
            Direct,
            Click,
            ClickConfirm,
        }

        public EnumInputType InputType;

        public UI_ScrollValueInputGroup Group;
        
        public GameObject GOView;

        public Text TxtValue;

        public Button BtnValueChange;
        
        [Space(10)]
        public GameObject GOChangeView;
        
        public Scrollbar ScrollValue;

        public Slider SliderValue;

        public InputField InputValue;

        public Button BtnConfirmChange;

        public Button BtnCancelChange;
        
        /// <summary>
        /// Range of the scroll controls: Setting.Range widened outward to the step grid, or the
        /// plain range when there are no steps. Values read from it are clamped back to ValueRange.
        /// </summary>
        Vector2 ValueRangeCurrent;
        
        public Vector2 ValueRangeForce;

        public Action<float> OnValueChanged;

        public Action<float> OnValueChangeConfirmed;

        /// <summary>
        /// Sorted by x; each point pairs a value in the scroll range (x) with the value it stands
        /// for (y).
        /// </summary>
        List<Vector2> CustomValueMapping;
        
        public ScrollValueInputSetting Setting;
        bool _Notify = true;

        /// <summary>
        /// Set while a scrollbar or slider drag changes the value; the next left mouse release
        /// turns it into a confirmed change.
        /// </summary>
        bool _ScrollValueChange;

        protected void Update()
        {
            if (Input.GetMouseButtonUp(0))
            {
                // Example: dragging a slider fires OnValueChanged on each step, then a single
                // OnValueChangeConfirmed on release.
                if (_ScrollValueChange && InputType != EnumInputType.ClickConfirm) {
                    ApplyValueChange(true);
                }
                _ScrollValueChange = false;
            }
        }

        public Vector2 ValueRange {
            get {
                if (Setting == null) {
                    return ValueRangeForce;
                }
                return Setting.Range;
            }
        }

        public bool IsInt {
            get {
                return Setting != null && Setting.IsInt;
            }
        }

        public bool LimitInputValue {
            get {
                return Setting != null && Setting.LimitInputRange;
            }
        }

        bool _isInit;

        /// <summary>
        /// Committed value that DiscardValueChange restores.
        /// </summary>
        float _value;
        public float Value
        {
            // Returns the pending value, so readers see edits before they are committed.
            get {
                return _tempValue;
            }
            
            set {
                _value = value;
                _tempValue = value;
                // For Click and ClickConfirm, every assignment returns to the view.
                if (InputType != EnumInputType.Direct) {
                    ToggleEditMode(false);
                }
                // ApplyValueChange clears _Notify for Direct, so a value applied during
                // a drag does not rebuild the controls being dragged.
                if (_Notify) {
                    if (InputType == EnumInputType.Direct) {
                        InitEdit();
                    }
                    else {
                        InitView();
                    }    
                }
                
            }
        }
        float _tempValue;

        private void Awake()
        {
            // Direct starts with the edit controls shown; the other types start in view mode.
            ToggleEditMode(InputType == EnumInputType.Direct);
            if (ScrollValue != null) {
                ScrollValue.onValueChanged.RemoveAllListeners();
                ScrollValue.onValueChanged.AddListener((i) => {
                    // _isInit drops events raised while SetSetting changes step counts and ranges.
                    if (_isInit) {
                        return;
                    }
                    OnUpdateScrollValue(i);
                    if (InputType != EnumInputType.ClickConfirm) {
                        ApplyValueChange();
                        _ScrollValueChange = true;
                    }
                });
            }

            if (SliderValue != null ){
                SliderValue.onValueChanged.RemoveAllListeners();
                SliderValue.onValueChanged.AddListener((i) => {
                    if (_isInit) {
                        return;
                    }
                    OnUpdateSliderValue(i);
                    if (InputType != EnumInputType.ClickConfirm) {
                        ApplyValueChange();
                        _ScrollValueChange = true;
                    }
                });
            }

            // InputValue is used without a null check, so it must be assigned.
            InputValue.onEndEdit.RemoveAllListeners();
            InputValue.onEndEdit.AddListener((i) => {
                if (_isInit) {
                    return;
                }
                OnUpdateTextValue(i);
                if (InputType != EnumInputType.ClickConfirm) {
                    ApplyValueChange(true);
                }
            });

            if (BtnConfirmChange != null) {
                BtnConfirmChange.onClick.RemoveAllListeners();
                BtnConfirmChange.onClick.AddListener(() => {
                    ApplyValueChange(true);
                });   
            }
            if (BtnCancelChange != null) {
                BtnCancelChange.onClick.RemoveAllListeners();
                BtnCancelChange.onClick.AddListener(DiscardValueChange);    
            }

            if (BtnValueChange != null) {
                BtnValueChange.onClick.RemoveAllListeners();
                BtnValueChange.onClick.AddListener(EnterEditMode);
            }
        }

        public void SetSetting(ScrollValueInputSetting setting)
        {
            _isInit = true;
            Setting = setting;
            
            CustomValueMapping = null;
            
            int steps = 0;

            if (setting != null) {
                if (!Mathf.Approximately(setting.StepLength, 0)) {
                    // Example: Range (3, 17), StepOrigin 0 and StepLength 5 give v_Min 0, v_max 20
                    // and steps 5, so the scrollbar has five stops and the slider runs 0..4 in
                    // whole numbers.
                    float v_Min = Mathf.FloorToInt((setting.Range.x - setting.StepOrigin) / setting.StepLength) * setting.StepLength + setting.StepOrigin;
                    float v_max = Mathf.CeilToInt((setting.Range.y - setting.StepOrigin) / setting.StepLength) * setting.StepLength + setting.StepOrigin;
                    
                    steps = Mathf.RoundToInt((v_max - v_Min) / setting.StepLength) + 1;

                    ValueRangeCurrent = new Vector2(v_Min, v_max);
                }
                else {
                    ValueRangeCurrent = setting.Range;
                }

                // A mapping needs at least two points; with fewer, CustomValueMapping stays null
                // and the value is unmapped.
                if (setting.CustomMapping.Count > 1) {
                    CustomValueMapping = new List<Vector2>(setting.CustomMapping);
                    CustomValueMapping.Sort((i , j) => {
                        return i.x.CompareTo(j.x);
                    });
                }
            }
            else {
                ValueRangeCurrent = ValueRangeForce;
            }

            // Character validation depends on Setting, so it is set here rather than in Awake.
            if (IsInt) {
                InputValue.characterValidation = InputField.CharacterValidation.Integer;
            }
            else {
                InputValue.characterValidation = InputField.CharacterValidation.Decimal;
            }
            
            if (ScrollValue != null){
                // With zero steps the scrollbar stays continuous, and the slider spans 0..1 with
                // fractions.
                ScrollValue.numberOfSteps = steps;
            }

            if (SliderValue != null) {
                SliderValue.wholeNumbers = steps > 0;
                SliderValue.maxValue = Mathf.Max(1,steps - 1);
            }

            UpdateScrollValue();
            _isInit = false;
        }
        
        public void ToggleEditMode(bool edit)
        {
            GOView.SetActive(!edit);
            GOChangeView.SetActive(edit);
        }

        public void OnUpdateScrollValue(float val)
        {
            // Converts a 0..1 position to the step-aligned range, then clamps it to ValueRange;
            // with the example above, 0 gives 0, clamped to 3, and 0.5 gives 10.
            val = Mathf.Lerp(ValueRangeCurrent.x, ValueRangeCurrent.y, val);
            
            // 限制 Scroll Value
            val = Mathf.Clamp(val, ValueRange.x, ValueRange.y);
            
            
            // The mapping acts as a step function: _tempValue takes the y of the last point whose
            // x is at or below val. With points (0,1), (10,5), (20,50), val 12 gives 5; a val
            // below the first x leaves _tempValue unchanged.
            if (CustomValueMapping != null) {
                for (int i = 0; i < CustomValueMapping.Count; i++) {
                    var t = CustomValueMapping[i];
                    if ( t.x > val ){
                        break;
                    }

                    _tempValue = t.y;
                }
            }
            else {
                _tempValue = val;
            }

            UpdateTextValue();
        }

        public void OnUpdateSliderValue(float val)
        {
            float min = 0;
            float max = 1;
            if (SliderValue != null) {
                min = SliderValue.minValue;
                max = SliderValue.maxValue;
            }
            
            // The slider value is normalised to 0..1 first; with maxValue 4, a slider value of 1
            // gives 0.25.
            OnUpdateScrollValue(Mathf.InverseLerp(min, max, val));
        }

        public void OnUpdateTextValue(string val)
        {
            // Empty or non-numeric text keeps the pending value and restores its text; the
            // character validation set in SetSetting limits what can be typed.
            float parsed;
            if (!float.TryParse(val, out parsed)) {
                UpdateTextValue();
                return;
            }
            _tempValue = parsed;

            var applyText = false;
            
            if (LimitInputValue) {
                var valueRange = ValueRange;
                var limitVal = Mathf.Clamp(_tempValue, valueRange.x, valueRange.y);
                
                // Value already returns the parsed number here, so this holds only when clamping
                // changed it, and only then is the text rewritten.
                if (!Mathf.Approximately(limitVal, Value)){
                    _tempValue = limitVal;
                    applyText = true;
                }
            }
            
            if (IsInt) {
                _tempValue = Mathf.RoundToInt(Value);
            }
            
            // Moves the scrollbar and slider to the new value without raising their events.
            UpdateScrollValue();

            if (applyText)
                UpdateTextValue();
        }

        public void InitEdit()
        {
            UpdateScrollValue();

            UpdateTextValue();
        }

        public void UpdateScrollValue()
        {
            // Without a mapping, the value itself is the scroll position.
            var scrollValue = Value;
            
            if (CustomValueMapping !=null) {
                
                Vector2 lastValue = Vector2.zero;
                Vector2 nextValue = Vector2.zero;
                
                // Inverts the mapping: it finds the first point whose y exceeds Value and
                // interpolates x between that point and the previous one, starting from (0,0).
                // With points (0,1), (10,5), (20,50), Value 20 gives x = 10 + 10 * (15/45) ≈ 13.3;
                // if no y exceeds Value, Value is used unchanged.
                for (int i = 0; i < CustomValueMapping.Count; i++) {
                    lastValue = nextValue;
                    nextValue = CustomValueMapping[i];
            
                    if (CustomValueMapping[i].y > Value ) {
                        scrollValue = Mathf.Lerp(lastValue.x, nextValue.x, Mathf.InverseLerp(lastValue.y, nextValue.y, Value));
                        break;
                    }
                }
            }
            
            var scrollPer = Mathf.Clamp01(Mathf.InverseLerp(ValueRangeCurrent.x, ValueRangeCurrent.y, scrollValue));

            // Snaps to the ends because the step-aligned range can be wider than ValueRange: with
            // range (0, 20) and ValueRange (3, 17), a value of 3 would otherwise sit at 0.15.
            if (Mathf.Approximately(scrollValue, ValueRange.x))
                scrollPer = 0;
            if (Mathf.Approximately(scrollValue, ValueRange.y))
                scrollPer = 1;

            if (ScrollValue != null){
                ScrollValue.SetValueWithoutNotify(scrollPer);    
            }

            if (SliderValue != null) {
                float min = SliderValue.minValue;
                float max = SliderValue.maxValue;

                SliderValue.SetValueWithoutNotify(Mathf.Lerp(min, max, scrollPer));
            }
        }

        public void UpdateTextValue() {
            // Shows one decimal place, or a whole number when IsInt; for example 3.14 shows as 3.1
            // and 7 as 7.0.
            var textValue = Value.ToString("#0.0");
            if (IsInt) {
                textValue = Mathf.RoundToInt(Value).ToString();
            }
            InputValue.SetTextWithoutNotify(textValue);
        }

        public void InitView() {
            var textValue = Value.ToString("#0.0");
            if (IsInt) {
                textValue = Mathf.RoundToInt(Value).ToString();
            }
            TxtValue.text = textValue;
        }

        /// <summary>
        /// Refreshes the controls from the pending value, lets the group discard the other inputs'
        /// edits, then shows the edit view.
        /// </summary>
        public void EnterEditMode()
        {
            InitEdit();
            
            if (Group != null) {
                Group.OnSelect(this);
            }
            
            ToggleEditMode(true);
        }

        public void ApplyValueChange(bool confirm = false) {
            // Click and ClickConfirm refresh the view on apply; Direct keeps its edit
            // controls untouched.
            _Notify = InputType != EnumInputType.Direct;
            Value = _tempValue;
            _Notify = true;
            OnValueChanged?.Invoke(Value);
            // The input field, the confirm button and the mouse release after a drag pass confirm;
            // single drag steps report only OnValueChanged.
            if (confirm) {
                OnValueChangeConfirmed?.Invoke(Value);
            }
        }

        public void DiscardValueChange() {
            // Restores the committed value and drops any pending edit; for Click and ClickConfirm
            // this also closes the edit view.
            Value = _value;
        }
    }

    [Serializable]
    public class ScrollValueInputSetting {
        public bool LimitInputRange;
        public bool IsInt;

        public Vector2 Range;
        
        public float StepLength;
        /// <summary>
        /// Point the step grid is aligned to; stops fall at StepOrigin plus whole multiples of
        /// StepLength.
        /// </summary>
        public float StepOrigin;

        public List<Vector2> CustomMapping = new List<Vector2>();
    }
}
