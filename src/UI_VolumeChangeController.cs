/*
 * Binds a slider to either BGM or sound-effect volume, chosen by the bgm flag, each time the
 * component is enabled. The slider shows the stored value, then each change is written to the
 * matching setting and saved.
 */
using UnityEngine;
using UnityEngine.UI;
using LORVIRA;

public class UI_VolumeChangeController : MonoBehaviour
{
    public Slider SliderSFXControl;
    public string CriCueSheetSFXTesting;
    public string CriCueNameSFXTesting;

    [SerializeField]
    private bool bgm;

    private float Volume {
        get {
            if(bgm) {
                return GameSettings.GetBgmVolume();
            }
            return GameSettings.GetSFXVolume();
        }
    }

    private void OnEnable()
    {
        Init();
    }

    public void Init()
    {
        if (SliderSFXControl != null)
        {
            // Listeners are removed before the silent set and added again after, so neither
            // re-enabling nor the initial value triggers a save.
            SliderSFXControl.onValueChanged.RemoveAllListeners();
            SliderSFXControl.SetValueWithoutNotify(Volume);
            SliderSFXControl.onValueChanged.AddListener(OnChangeSFX);
            // The slider's sound component is given the test cue configured here.
            Mivador.UI_SliderPlaySound playSound = SliderSFXControl.GetComponent<Mivador.UI_SliderPlaySound>();
            if (playSound != null)
            {
                playSound.CriCueName_OnClick = CriCueNameSFXTesting;
                playSound.CriCueSheet_OnClick = CriCueSheetSFXTesting;
            }
        }
    }

    public void OnChangeSFX(float value)
    {
        if (bgm) {
            GameSettings.SetBgmVolume(value);
        } else {
            GameSettings.SetSFXVolume(value);
        }

        GameSettings.Save();
    }
}
