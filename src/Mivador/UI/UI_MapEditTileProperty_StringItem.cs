/*
 * Edits an INT, FLOAT or text tile property through an input field and validates it at the end of
 * each edit. A rejected entry puts the last accepted text back. An accepted one becomes
 * CurrentVal, is pushed to the Modifier and is reported through ActionOnEndEdit. Apply makes
 * CurrentVal the baseline, and Restore pushes the baseline back and reloads it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
public class UI_MapEditTileProperty_StringItem : MonoBehaviour, IMapEditTilePropertyItem
{
    EnumTilePropertyType _propertyType;

    public EnumTilePropertyType PropertyType
    {
        get
        {
            return _propertyType;
        }
    }

    public UI_MapEditTilePropertyController Controller { get; set; }

    public ITilePropertyModifier Modifier { get; set; }
    public string CurrentVal { get; private set; }
    public string InitVal { get; private set; }
    public string Key { get; private set; }
    public System.Action ActionOnEndEdit { get; set; }

    public Text TxtPropertyTitle;
    public InputField InputVal;

    public void Init(string key, string val, EnumTilePropertyType propertyType)
    {
        _propertyType = propertyType;

        // Both values keep the given text even when it fails validation; only the displayed text
        // falls back.
        Key = key;
        CurrentVal = val;
        InitVal = val;

        UpdateInputType(propertyType);

        // The display shows the given value if it is valid, otherwise the modifier's initial value
        // if that is valid, otherwise empty.
        if(!CheckVal(propertyType, val))
        {
            val = "";
            if(!Modifier.isNull())
            {
                var modifierInit = Modifier.GetInitVal();
                if(CheckVal(propertyType, modifierInit))
                {
                    val = modifierInit;
                }
            }
        }

        if (TxtPropertyTitle != null)
        {
            TxtPropertyTitle.text = key;
        }

        if (InputVal != null)
        {
            InputVal.SetTextWithoutNotify(val);
        }
    }

    /// <summary>
    /// INT and FLOAT values must parse. Non-empty text passes only when WordFilter.CheckStr returns
    /// false, and empty text and any other type pass. For example, "12.5" fails as INT but passes
    /// as FLOAT.
    /// </summary>
    private bool CheckVal(EnumTilePropertyType propertyType, string val)
    {
        bool isSuccess = true;

        switch (propertyType)
        {
            case EnumTilePropertyType.INT:
                isSuccess = int.TryParse(val, out var intVal);
                break;
            case EnumTilePropertyType.FLOAT:
                isSuccess = float.TryParse(val, out var floatVal);
                break;
            case EnumTilePropertyType.STRING:
                if (!string.IsNullOrEmpty(val))
                {
                    isSuccess = !WordFilter.CheckStr(val, false);
                }
                break;
        }
        return isSuccess;
    }

    /// <summary>
    /// Restricts what the field accepts to match the type; every type other than INT and FLOAT gets
    /// alphanumeric input.
    /// </summary>
    private void UpdateInputType(EnumTilePropertyType propertyType)
    {
        if (InputVal != null)
        {
            switch (propertyType)
            {
                case EnumTilePropertyType.INT:
                    InputVal.contentType = InputField.ContentType.IntegerNumber;
                    break;
                case EnumTilePropertyType.FLOAT:
                    InputVal.contentType = InputField.ContentType.DecimalNumber;
                    break;
                default:
                    InputVal.contentType = InputField.ContentType.Alphanumeric;
                    break;
            }
        }
    }

    private void Awake()
    {
        if(InputVal == null)
            InputVal = GetComponentInChildren<InputField>();
        if(InputVal != null)
        {
            // Listens to the end of an edit rather than to each keystroke, so validation runs once
            // per edit.
            InputVal.onEndEdit.AddListener(OnValueChange);
        }
    }

    public void OnValueChange(string val)
    {
        if(!CheckVal(PropertyType, val))
        {
            if(InputVal != null)
            {
                // The revert happens without notify, so the field's events stay silent.
                InputVal.SetTextWithoutNotify(CurrentVal);
            }
            return;
        }
        CurrentVal = val;
        if(Modifier != null)
        {
            Modifier.UpdateValue(CurrentVal);
        }
        OnEndEdit();
    }

    public void Restore()
    {
        if(!Modifier.isNull())
        {
            Modifier.UpdateValue(InitVal);
        }

        Init(Key, InitVal, PropertyType);
    }

    public void Apply()
    {
        InitVal = CurrentVal;
    }

    public void OnEndEdit()
    {
        ActionOnEndEdit?.Invoke();
    }
}
}
