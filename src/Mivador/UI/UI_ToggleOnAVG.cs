/*
 * Hides its GameObject while the "WM.UI.AVG.STAT" message carries true and shows it on false,
 * staying registered with MessageCenter until destroyed.
 */
using Mivador;
using UnityEngine;

namespace Mivador.UI;
public class UI_ToggleOnAVG : MonoBehaviour
{
    private void Awake()
    {
        Share<MessageCenter>.shared.Register(this, true);
    }

    private void OnDestroy()
    {
        Share<MessageCenter>.shared.UnRegister(this, false);
    }

    [OnMessageAttribute("WM.UI.AVG.STAT")]
    public void ToggleActive(object w, object l)
    {
        base.gameObject.SetActive(!(bool)w);
    }
}
