/*
 * Edits a 0 to 1 property with a slider and pushes every change to the Modifier live. It reports
 * the end of an edit once per mouse release. Apply keeps the current value as the new baseline,
 * and Restore pushes that baseline back and reloads it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
public class UI_MapEditTileProperty_PercentItem : MonoBehaviour, IMapEditTilePropertyItem
{

    public EnumTilePropertyType PropertyType
    {
        get
        {
            return EnumTilePropertyType.PERCENT;
        }
    }

    public UI_MapEditTilePropertyController Controller { get; set; }

    public ITilePropertyModifier Modifier { get; set; }
    public string CurrentVal { get; private set; }
    public string InitVal { get; private set; }
    public string Key { get; private set; }
    public System.Action ActionOnEndEdit { get; set; }

    public Text TxtPropertyTitle;

    public Slider SliderVal;

    public void Init(string key, string val, EnumTilePropertyType propertyType)
    {
        Key = key;
        CurrentVal = val;
        InitVal = val;

        float fVal;
        // Fallback order is the given text, then the modifier's initial value, then 1: val "abc"
        // with no modifier shows the slider full.
        if(!float.TryParse(val, out fVal))
        {
            if(Modifier == null || !float.TryParse(Modifier.GetInitVal(), out fVal))
            {
                fVal = 1;
            }
        }

        if (TxtPropertyTitle != null)
        {
            TxtPropertyTitle.text = key;
        }

        if (SliderVal != null)
        {
            // Set without notify so that loading a value does not count as a user change.
            SliderVal.SetValueWithoutNotify(fVal);
        }

    }

    private void Awake()
    {
        if(SliderVal == null)
            SliderVal = GetComponentInChildren<Slider>();
        if(SliderVal != null)
        {
            // The range is fixed here, so values outside 0 to 1 are clamped by the slider.
            SliderVal.minValue = 0;
            SliderVal.maxValue = 1;
            SliderVal.onValueChanged.AddListener(OnValueChange);
        }
    }

    private bool valChanged = false;
    public void OnValueChange(float val)
    {
        CurrentVal = val.ToString();

        if(Modifier != null)
        {
            Modifier.UpdateValue(CurrentVal);
        }

        valChanged = true;
    }

    public void Restore()
    {
        if(!Modifier.isNull())
        {
            Modifier.UpdateValue(InitVal);
        }

        Init(Key, InitVal,PropertyType);
    }

    public void Apply()
    {
        InitVal = CurrentVal;
    }

    public void OnEndEdit()
    {
        ActionOnEndEdit?.Invoke();
    }

    private void Update()
    {
        // A drag raises many value changes but only one end-edit, on the first left-button release
        // after a change.
        if(valChanged && Input.GetMouseButtonUp(0))
        {
            OnEndEdit();
            valChanged = false;
        }
    }
}
}
