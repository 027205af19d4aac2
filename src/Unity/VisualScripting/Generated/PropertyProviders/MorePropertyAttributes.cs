namespace Unity.VisualScripting.Generated.PropertyProviders
{
    // 0
    [SerializedPropertyProvider(typeof(Rewired.AxisCalibration))]
    public class PropertyProvider_Rewired_AxisCalibration : SerializedPropertyProvider<Rewired.AxisCalibration> { }
    // 1
    [SerializedPropertyProvider(typeof(Rewired.ComponentControls.Data.CustomControllerElementSelector))]
    public class PropertyProvider_Rewired_ComponentControls_Data_CustomControllerElementSelector : SerializedPropertyProvider<Rewired.ComponentControls.Data.CustomControllerElementSelector> { }
    // 2
    [SerializedPropertyProvider(typeof(Rewired.ComponentControls.Data.CustomControllerElementTargetSetForFloat))]
    public class PropertyProvider_Rewired_ComponentControls_Data_CustomControllerElementTargetSetForFloat : SerializedPropertyProvider<Rewired.ComponentControls.Data.CustomControllerElementTargetSetForFloat> { }
    // 3
    [SerializedPropertyProvider(typeof(Rewired.ComponentControls.Data.CustomControllerSelector))]
    public class PropertyProvider_Rewired_ComponentControls_Data_CustomControllerSelector : SerializedPropertyProvider<Rewired.ComponentControls.Data.CustomControllerSelector> { }
    // 4
    [SerializedPropertyProvider(typeof(Rewired.ComponentControls.TouchButton.AxisValueChangedEventHandler))]
    public class PropertyProvider_Rewired_ComponentControls_TouchButton_AxisValueChangedEventHandler : SerializedPropertyProvider<Rewired.ComponentControls.TouchButton.AxisValueChangedEventHandler> { }
    // 5
    [SerializedPropertyProvider(typeof(Rewired.ComponentControls.TouchButton.ButtonDownEventHandler))]
    public class PropertyProvider_Rewired_ComponentControls_TouchButton_ButtonDownEventHandler : SerializedPropertyProvider<Rewired.ComponentControls.TouchButton.ButtonDownEventHandler> { }
    // 6
    [SerializedPropertyProvider(typeof(Rewired.ComponentControls.TouchButton.ButtonUpEventHandler))]
    public class PropertyProvider_Rewired_ComponentControls_TouchButton_ButtonUpEventHandler : SerializedPropertyProvider<Rewired.ComponentControls.TouchButton.ButtonUpEventHandler> { }
    // 7
    [SerializedPropertyProvider(typeof(Rewired.ComponentControls.TouchButton.ButtonValueChangedEventHandler))]
    public class PropertyProvider_Rewired_ComponentControls_TouchButton_ButtonValueChangedEventHandler : SerializedPropertyProvider<Rewired.ComponentControls.TouchButton.ButtonValueChangedEventHandler> { }
    // 8
    [SerializedPropertyProvider(typeof(Rewired.ComponentControls.TouchInteractable.InteractionStateTransitionEventHandler))]
    public class PropertyProvider_Rewired_ComponentControls_TouchInteractable_InteractionStateTransitionEventHandler : SerializedPropertyProvider<Rewired.ComponentControls.TouchInteractable.InteractionStateTransitionEventHandler> { }
    // 9
    [SerializedPropertyProvider(typeof(Rewired.ComponentControls.TouchInteractable.VisibilityChangedEventHandler))]
    public class PropertyProvider_Rewired_ComponentControls_TouchInteractable_VisibilityChangedEventHandler : SerializedPropertyProvider<Rewired.ComponentControls.TouchInteractable.VisibilityChangedEventHandler> { }
    // 10
    [SerializedPropertyProvider(typeof(Rewired.ComponentControls.TouchJoystick.StickPositionChangedEventHandler))]
    public class PropertyProvider_Rewired_ComponentControls_TouchJoystick_StickPositionChangedEventHandler : SerializedPropertyProvider<Rewired.ComponentControls.TouchJoystick.StickPositionChangedEventHandler> { }
    // 11
    [SerializedPropertyProvider(typeof(Rewired.ComponentControls.TouchJoystick.TapEventHandler))]
    public class PropertyProvider_Rewired_ComponentControls_TouchJoystick_TapEventHandler : SerializedPropertyProvider<Rewired.ComponentControls.TouchJoystick.TapEventHandler> { }
    // 12
    [SerializedPropertyProvider(typeof(Rewired.ComponentControls.TouchJoystick.TouchEndedEventHandler))]
    public class PropertyProvider_Rewired_ComponentControls_TouchJoystick_TouchEndedEventHandler : SerializedPropertyProvider<Rewired.ComponentControls.TouchJoystick.TouchEndedEventHandler> { }
    // 13
    [SerializedPropertyProvider(typeof(Rewired.ComponentControls.TouchJoystick.TouchStartedEventHandler))]
    public class PropertyProvider_Rewired_ComponentControls_TouchJoystick_TouchStartedEventHandler : SerializedPropertyProvider<Rewired.ComponentControls.TouchJoystick.TouchStartedEventHandler> { }
    // 14
    [SerializedPropertyProvider(typeof(Rewired.ComponentControls.TouchJoystick.ValueChangedEventHandler))]
    public class PropertyProvider_Rewired_ComponentControls_TouchJoystick_ValueChangedEventHandler : SerializedPropertyProvider<Rewired.ComponentControls.TouchJoystick.ValueChangedEventHandler> { }
    // 15
    [SerializedPropertyProvider(typeof(Rewired.ComponentControls.TouchPad.PressDownEventHandler))]
    public class PropertyProvider_Rewired_ComponentControls_TouchPad_PressDownEventHandler : SerializedPropertyProvider<Rewired.ComponentControls.TouchPad.PressDownEventHandler> { }
    // 16
    [SerializedPropertyProvider(typeof(Rewired.ComponentControls.TouchPad.PressUpEventHandler))]
    public class PropertyProvider_Rewired_ComponentControls_TouchPad_PressUpEventHandler : SerializedPropertyProvider<Rewired.ComponentControls.TouchPad.PressUpEventHandler> { }
    // 17
    [SerializedPropertyProvider(typeof(Rewired.ComponentControls.TouchPad.TapEventHandler))]
    public class PropertyProvider_Rewired_ComponentControls_TouchPad_TapEventHandler : SerializedPropertyProvider<Rewired.ComponentControls.TouchPad.TapEventHandler> { }
    // 18
    [SerializedPropertyProvider(typeof(Rewired.ComponentControls.TouchPad.ValueChangedEventHandler))]
    public class PropertyProvider_Rewired_ComponentControls_TouchPad_ValueChangedEventHandler : SerializedPropertyProvider<Rewired.ComponentControls.TouchPad.ValueChangedEventHandler> { }
    // 19
    [SerializedPropertyProvider(typeof(Rewired.Components.PlayerController.AxisValueChangedHandler))]
    public class PropertyProvider_Rewired_Components_PlayerController_AxisValueChangedHandler : SerializedPropertyProvider<Rewired.Components.PlayerController.AxisValueChangedHandler> { }
    // 20
    [SerializedPropertyProvider(typeof(Rewired.Components.PlayerController.ButtonStateChangedHandler))]
    public class PropertyProvider_Rewired_Components_PlayerController_ButtonStateChangedHandler : SerializedPropertyProvider<Rewired.Components.PlayerController.ButtonStateChangedHandler> { }
    // 21
    [SerializedPropertyProvider(typeof(Rewired.Components.PlayerController.EnabledStateChangedHandler))]
    public class PropertyProvider_Rewired_Components_PlayerController_EnabledStateChangedHandler : SerializedPropertyProvider<Rewired.Components.PlayerController.EnabledStateChangedHandler> { }
    // 22
    [SerializedPropertyProvider(typeof(Rewired.Components.PlayerMouse.ScreenPositionChangedHandler))]
    public class PropertyProvider_Rewired_Components_PlayerMouse_ScreenPositionChangedHandler : SerializedPropertyProvider<Rewired.Components.PlayerMouse.ScreenPositionChangedHandler> { }
    // 23
    [SerializedPropertyProvider(typeof(TMPro.HorizontalAlignmentOptions))]
    public class PropertyProvider_TMPro_HorizontalAlignmentOptions : SerializedPropertyProvider<TMPro.HorizontalAlignmentOptions> { }
    // 24
    [SerializedPropertyProvider(typeof(TMPro.TextAlignmentOptions))]
    public class PropertyProvider_TMPro_TextAlignmentOptions : SerializedPropertyProvider<TMPro.TextAlignmentOptions> { }
    // 25
    [SerializedPropertyProvider(typeof(TMPro.TMP_Character))]
    public class PropertyProvider_TMPro_TMP_Character : SerializedPropertyProvider<TMPro.TMP_Character> { }
    // 26
    [SerializedPropertyProvider(typeof(TMPro.TMP_Dropdown.DropdownEvent))]
    public class PropertyProvider_TMPro_TMP_Dropdown_DropdownEvent : SerializedPropertyProvider<TMPro.TMP_Dropdown.DropdownEvent> { }
    // 27
    [SerializedPropertyProvider(typeof(TMPro.TMP_Dropdown.OptionDataList))]
    public class PropertyProvider_TMPro_TMP_Dropdown_OptionDataList : SerializedPropertyProvider<TMPro.TMP_Dropdown.OptionDataList> { }
    // 28
    [SerializedPropertyProvider(typeof(TMPro.TMP_FontWeightPair))]
    public class PropertyProvider_TMPro_TMP_FontWeightPair : SerializedPropertyProvider<TMPro.TMP_FontWeightPair> { }
    // 29
    [SerializedPropertyProvider(typeof(TMPro.TMP_GlyphPairAdjustmentRecord))]
    public class PropertyProvider_TMPro_TMP_GlyphPairAdjustmentRecord : SerializedPropertyProvider<TMPro.TMP_GlyphPairAdjustmentRecord> { }
    // 30
    [SerializedPropertyProvider(typeof(TMPro.TMP_InputField.OnChangeEvent))]
    public class PropertyProvider_TMPro_TMP_InputField_OnChangeEvent : SerializedPropertyProvider<TMPro.TMP_InputField.OnChangeEvent> { }
    // 31
    [SerializedPropertyProvider(typeof(TMPro.TMP_InputField.SelectionEvent))]
    public class PropertyProvider_TMPro_TMP_InputField_SelectionEvent : SerializedPropertyProvider<TMPro.TMP_InputField.SelectionEvent> { }
    // 32
    [SerializedPropertyProvider(typeof(TMPro.TMP_InputField.SubmitEvent))]
    public class PropertyProvider_TMPro_TMP_InputField_SubmitEvent : SerializedPropertyProvider<TMPro.TMP_InputField.SubmitEvent> { }
    // 33
    [SerializedPropertyProvider(typeof(TMPro.TMP_InputField.TextSelectionEvent))]
    public class PropertyProvider_TMPro_TMP_InputField_TextSelectionEvent : SerializedPropertyProvider<TMPro.TMP_InputField.TextSelectionEvent> { }
    // 34
    [SerializedPropertyProvider(typeof(TMPro.TMP_InputField.TouchScreenKeyboardEvent))]
    public class PropertyProvider_TMPro_TMP_InputField_TouchScreenKeyboardEvent : SerializedPropertyProvider<TMPro.TMP_InputField.TouchScreenKeyboardEvent> { }
    // 35
    [SerializedPropertyProvider(typeof(TMPro.TMP_SpriteCharacter))]
    public class PropertyProvider_TMPro_TMP_SpriteCharacter : SerializedPropertyProvider<TMPro.TMP_SpriteCharacter> { }
    // 36
    [SerializedPropertyProvider(typeof(TMPro.TMP_SpriteGlyph))]
    public class PropertyProvider_TMPro_TMP_SpriteGlyph : SerializedPropertyProvider<TMPro.TMP_SpriteGlyph> { }
    // 37
    [SerializedPropertyProvider(typeof(TMPro.TMP_Style))]
    public class PropertyProvider_TMPro_TMP_Style : SerializedPropertyProvider<TMPro.TMP_Style> { }
    // 38
    [SerializedPropertyProvider(typeof(TMPro.VerticalAlignmentOptions))]
    public class PropertyProvider_TMPro_VerticalAlignmentOptions : SerializedPropertyProvider<TMPro.VerticalAlignmentOptions> { }
    // 39
    [SerializedPropertyProvider(typeof(UnityEngine.EventSystems.EventTrigger.TriggerEvent))]
    public class PropertyProvider_UnityEngine_EventSystems_EventTrigger_TriggerEvent : SerializedPropertyProvider<UnityEngine.EventSystems.EventTrigger.TriggerEvent> { }
    // 40
    [SerializedPropertyProvider(typeof(UnityEngine.Events.UnityEvent))]
    public class PropertyProvider_UnityEngine_Events_UnityEvent : SerializedPropertyProvider<UnityEngine.Events.UnityEvent> { }
    // 41
    [SerializedPropertyProvider(typeof(UnityEngine.Events.UnityEventBase))]
    public class PropertyProvider_UnityEngine_Events_UnityEventBase : SerializedPropertyProvider<UnityEngine.Events.UnityEventBase> { }
    // 42
    [SerializedPropertyProvider(typeof(UnityEngine.ParticleSystem.MinMaxCurve))]
    public class PropertyProvider_UnityEngine_ParticleSystem_MinMaxCurve : SerializedPropertyProvider<UnityEngine.ParticleSystem.MinMaxCurve> { }
    // 43
    [SerializedPropertyProvider(typeof(UnityEngine.ParticleSystem.MinMaxGradient))]
    public class PropertyProvider_UnityEngine_ParticleSystem_MinMaxGradient : SerializedPropertyProvider<UnityEngine.ParticleSystem.MinMaxGradient> { }
    // 44
    [SerializedPropertyProvider(typeof(UnityEngine.Quaternion))]
    public class PropertyProvider_UnityEngine_Quaternion : SerializedPropertyProvider<UnityEngine.Quaternion> { }
    // 45
    [SerializedPropertyProvider(typeof(UnityEngine.TextCore.Glyph))]
    public class PropertyProvider_UnityEngine_TextCore_Glyph : SerializedPropertyProvider<UnityEngine.TextCore.Glyph> { }
    // 46
    [SerializedPropertyProvider(typeof(UnityEngine.TextCore.GlyphMetrics))]
    public class PropertyProvider_UnityEngine_TextCore_GlyphMetrics : SerializedPropertyProvider<UnityEngine.TextCore.GlyphMetrics> { }
    // 47
    [SerializedPropertyProvider(typeof(UnityEngine.TextCore.GlyphRect))]
    public class PropertyProvider_UnityEngine_TextCore_GlyphRect : SerializedPropertyProvider<UnityEngine.TextCore.GlyphRect> { }
    // 48
    [SerializedPropertyProvider(typeof(UnityEngine.TextCore.LowLevel.GlyphPairAdjustmentRecord))]
    public class PropertyProvider_UnityEngine_TextCore_LowLevel_GlyphPairAdjustmentRecord : SerializedPropertyProvider<UnityEngine.TextCore.LowLevel.GlyphPairAdjustmentRecord> { }
    // 49
    [SerializedPropertyProvider(typeof(UnityEngine.TextCore.Text.Character))]
    public class PropertyProvider_UnityEngine_TextCore_Text_Character : SerializedPropertyProvider<UnityEngine.TextCore.Text.Character> { }
    // 50
    [SerializedPropertyProvider(typeof(UnityEngine.TextCore.Text.FontWeightPair))]
    public class PropertyProvider_UnityEngine_TextCore_Text_FontWeightPair : SerializedPropertyProvider<UnityEngine.TextCore.Text.FontWeightPair> { }
    // 51
    [SerializedPropertyProvider(typeof(UnityEngine.TextCore.Text.SpriteCharacter))]
    public class PropertyProvider_UnityEngine_TextCore_Text_SpriteCharacter : SerializedPropertyProvider<UnityEngine.TextCore.Text.SpriteCharacter> { }
    // 52
    [SerializedPropertyProvider(typeof(UnityEngine.TextCore.Text.SpriteGlyph))]
    public class PropertyProvider_UnityEngine_TextCore_Text_SpriteGlyph : SerializedPropertyProvider<UnityEngine.TextCore.Text.SpriteGlyph> { }
    // 53
    [SerializedPropertyProvider(typeof(UnityEngine.TextCore.Text.TextStyle))]
    public class PropertyProvider_UnityEngine_TextCore_Text_TextStyle : SerializedPropertyProvider<UnityEngine.TextCore.Text.TextStyle> { }
    // 54
    [SerializedPropertyProvider(typeof(UnityEngine.TextCore.Text.UnicodeLineBreakingRules))]
    public class PropertyProvider_UnityEngine_TextCore_Text_UnicodeLineBreakingRules : SerializedPropertyProvider<UnityEngine.TextCore.Text.UnicodeLineBreakingRules> { }
    // 55
    [SerializedPropertyProvider(typeof(UnityEngine.UI.AnimationTriggers))]
    public class PropertyProvider_UnityEngine_UI_AnimationTriggers : SerializedPropertyProvider<UnityEngine.UI.AnimationTriggers> { }
    // 56
    [SerializedPropertyProvider(typeof(UnityEngine.UI.Button.ButtonClickedEvent))]
    public class PropertyProvider_UnityEngine_UI_Button_ButtonClickedEvent : SerializedPropertyProvider<UnityEngine.UI.Button.ButtonClickedEvent> { }
    // 57
    [SerializedPropertyProvider(typeof(UnityEngine.UI.ColorBlock))]
    public class PropertyProvider_UnityEngine_UI_ColorBlock : SerializedPropertyProvider<UnityEngine.UI.ColorBlock> { }
    // 58
    [SerializedPropertyProvider(typeof(UnityEngine.UI.Dropdown.DropdownEvent))]
    public class PropertyProvider_UnityEngine_UI_Dropdown_DropdownEvent : SerializedPropertyProvider<UnityEngine.UI.Dropdown.DropdownEvent> { }
    // 59
    [SerializedPropertyProvider(typeof(UnityEngine.UI.Dropdown.OptionDataList))]
    public class PropertyProvider_UnityEngine_UI_Dropdown_OptionDataList : SerializedPropertyProvider<UnityEngine.UI.Dropdown.OptionDataList> { }
    // 60
    [SerializedPropertyProvider(typeof(UnityEngine.UI.FontData))]
    public class PropertyProvider_UnityEngine_UI_FontData : SerializedPropertyProvider<UnityEngine.UI.FontData> { }
    // 61
    [SerializedPropertyProvider(typeof(UnityEngine.UI.InputField.EndEditEvent))]
    public class PropertyProvider_UnityEngine_UI_InputField_EndEditEvent : SerializedPropertyProvider<UnityEngine.UI.InputField.EndEditEvent> { }
    // 62
    [SerializedPropertyProvider(typeof(UnityEngine.UI.InputField.OnChangeEvent))]
    public class PropertyProvider_UnityEngine_UI_InputField_OnChangeEvent : SerializedPropertyProvider<UnityEngine.UI.InputField.OnChangeEvent> { }
    // 63
    [SerializedPropertyProvider(typeof(UnityEngine.UI.InputField.SubmitEvent))]
    public class PropertyProvider_UnityEngine_UI_InputField_SubmitEvent : SerializedPropertyProvider<UnityEngine.UI.InputField.SubmitEvent> { }
}
