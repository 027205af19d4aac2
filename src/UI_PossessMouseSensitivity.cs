/*
 * Binds a slider to the stored mouse sensitivity each time the component is enabled. It fixes the
 * range at 0.1 to 2, shows the saved value, and writes and saves every later change.
 */
using UnityEngine;
using UnityEngine.UI;
using LORVIRA;
using Mivador;

/// <summary>
/// 滑鼠靈敏度改變UI控制
/// </summary>
[DisallowMultipleComponent]
public class UI_PossessMouseSensitivity : MonoBehaviour
{
    [SerializeField] private Slider slider;
    [SerializeField] private string cueSheet;
    [SerializeField] private string cueName;

    private void OnEnable()
    {
        if (slider)
        {
            UI_SliderPlaySound playSound;
            if (slider.TryGetComponent(out playSound))
            {
                playSound.CriCueName_OnClick = cueName;
                playSound.CriCueSheet_OnClick = cueSheet;
            }
            // Clearing listeners first stops repeated enables from stacking handlers, and setting
            // the value without notify avoids an immediate save.
            slider.onValueChanged.RemoveAllListeners();
            slider.onValueChanged.AddListener(OnChangeSensitivity);
            slider.minValue = 0.1f;
            slider.maxValue = 2f;

            slider.SetValueWithoutNotify(GameSettings.GetMouseSensitivity());
        }
    }

    public void OnChangeSensitivity(float val) {
        GameSettings.SetMouseSensitivity(val);
        GameSettings.Save();
    }
}
