/*
 * Shows the main camera's field of view with one decimal place every frame, e.g. 60 appears as
 * 60.0.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LORVIRA.Mobile.UI {
[DisallowMultipleComponent]
[RequireComponent(typeof(Text))]
public class CameraRangeUI : MonoBehaviour
{

    Text text;

    void Start()
    {
        text = GetComponent<Text>();
    }

    void Update()
    {
        text.text = $"{Camera.main.fieldOfView:F1}";
    }
}
}
