/*
 * Fades a CanvasGroup in or out when the configured message arrives with a bool payload, and sets
 * interactable to match; the handler is registered from Awake until OnDestroy.
 */
using UnityEngine;

namespace LORVIRA.Mobile {
[RequireComponent(typeof(CanvasGroup))]
public class ToggleCanvasOnMessage : MonoBehaviour
{
    [SerializeField] private float tweenSpeed = 0.2f;

    [SerializeField] private string message;

    private int? tweenId;

    private CanvasGroup canvasGroup;

    void Awake() {
        canvasGroup = GetComponent<CanvasGroup>();
        Mivador.Share<Mivador.MessageCenter>.shared.Register(message, ToggleCanvas);
    }

    void OnDestroy() {
        Mivador.Share<Mivador.MessageCenter>.shared.UnRegister(message, ToggleCanvas);
    }

    private void ToggleCanvas(object w, object a) {
        // Payloads that are not bool are ignored.
        if (w is bool activate) {
            canvasGroup.interactable = activate;
            ShowCanvas(activate);
        }
    }

    private void ShowCanvas(bool show) {
        // Cancelling the running tween first stops two tweens from writing alpha at once; the new
        // tween starts from the current alpha, so a reversed fade continues from where it was.
        if (tweenId != null) LeanTween.cancel(tweenId.Value);
        var tween = LeanTween.value(canvasGroup.alpha, show ? 1 : 0, tweenSpeed)
            .setOnUpdate(val => canvasGroup.alpha = val)
            .setOnComplete(() => tweenId = null);
        // The fade runs on unscaled time, so it still plays while Time.timeScale is 0.
        tween.setIgnoreTimeScale(true);
        tweenId = tween.id;
    }
}
}
