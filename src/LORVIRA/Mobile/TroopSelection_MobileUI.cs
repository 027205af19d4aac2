/*
 * Shows this panel only while a troop is selected. It starts hidden, its attribute-registered
 * handler toggles it on each selection-change message, and the exit button deselects the current
 * troop.
 */
using Mivador;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.UI;

namespace LORVIRA.Mobile {
public class TroopSelection_MobileUI : MonoBehaviour
{
    [SerializeField] private Button exit;

    private void Awake() {
        if (exit)
            exit.onClick.AddListener(() => {
                Singleton<TroopMgr>.shared.DeSelectCurrentTroop();
            });
        Share<MessageCenter>.shared.Register(this, true);
        gameObject.SetActive(false);
    }

    void OnDestroy() {
        Share<MessageCenter>.shared.UnRegister(this, false);
    }

    [OnMessage("WM.TROOP.SELECTCHANGED")]
    private void OnTroopSelected(object w, object a) {
        // A null payload means no troop is selected.
        gameObject.SetActive(w != null);
    }
}
}
