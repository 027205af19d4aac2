/*
 * One slider exposed through the static current. It stays hidden until a caller registers a start
 * value and change callback, and Disable hides it again and removes every listener.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace LORVIRA.Mobile.UI {
[DisallowMultipleComponent]
[RequireComponent(typeof(Slider))]
public class RangeSlider : MonoBehaviour
{
    public static RangeSlider current { get; private set; }

    private Slider slider;

    void Awake() {
        // Whichever instance wakes last becomes current.
        current = this;
        slider = GetComponent<Slider>();
        gameObject.SetActive(false);
    }

    public void Register(float initialValue, UnityAction<float> onValueChanged) {
        gameObject.SetActive(true);
        // Setting the start value without notification keeps the new listener from firing for it;
        // listeners from earlier Register calls remain until Disable.
        slider.SetValueWithoutNotify(initialValue);
        slider.onValueChanged.AddListener(onValueChanged);
    }

    public void Disable() {
        gameObject.SetActive(false);
        slider.onValueChanged.RemoveAllListeners();
    }
}
}
