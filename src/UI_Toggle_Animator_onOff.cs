/*
 * Copies a sibling Toggle's on state into an Animator parameter, once on Awake and again on every
 * change, inverted when Inverse is set. A Bool parameter gets the state directly and an Int
 * parameter gets 1 or 0; the Trigger choice sets nothing.
 */
using UnityEngine;
using UnityEngine.UI;

#region UI_Toggle_Animator_onOff
public class UI_Toggle_Animator_onOff : MonoBehaviour
{
    [System.Serializable]
    public enum EnumParamType
    {
        Bool,
        Int,
        Trigger
    }
    public EnumParamType ParamType;
    public Animator _Animator;
    public string ValueName;
    public bool Inverse;

    private Toggle tog;
    public void Awake()
    {
        tog = GetComponent<Toggle>();
        // Without a Toggle on this object, no listener is added and the Animator is never updated.
        if (null != tog)
        {
            ShowMark(tog.isOn);
            tog.onValueChanged.AddListener(isOn => {
                ShowMark(isOn);
            });
        }
    }

    private void ShowMark(bool show)
    {
        if(string.IsNullOrEmpty(ValueName)) 
            return;
        if (null == _Animator) 
            return;

        // The argument is replaced by the toggle's current state, which is the same value when the
        // call comes from the listener.
        show = tog.isOn;
        if (Inverse) 
            show = !show;

        switch (ParamType)
        {
            case EnumParamType.Bool:
                _Animator.SetBool(ValueName, show);
                break;
            case EnumParamType.Int:
                _Animator.SetInteger(ValueName, show ? 1 : 0);
                break;
            default:
                break;
        }
    }
}
#endregion
