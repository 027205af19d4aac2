/*
 * Plays a CRI UI cue through AudioMgr's shared UI source: the hover cue when the pointer enters
 * and the click cue on press. A Selectable on this object or its children gates both sounds. The
 * public methods can also be wired directly to UI events.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Mivador
{
    public class UI_ButtonPlaySound : MonoBehaviour, IPointerEnterHandler, IPointerDownHandler
    {
        Selectable _btn;

        public string CriCueName_OnClick = "UI_Common_Click_2D";
        public string CriCueSheet_OnClick = "UI_Common";
        public string CriCueName_MouseOn = "UI_Common_App_Pupup_Normal_2D";
        public string CriCueSheet_MouseOn = "UI_Common";

        void Awake()
        {
            _btn = GetComponentInChildren<Selectable>();
        }

        bool CanPlay
        {
            get
            {
                // When no Selectable is found, both sounds always play.
                if (_btn != null)
                {
                    if (!_btn.interactable)
                        return false;

                    UnityEngine.UI.Toggle tog = _btn as UnityEngine.UI.Toggle;
                    // A non-interactable control, or a Toggle already switched on, stays silent
                    // for both hover and press.
                    if (tog != null && tog.isOn)
                        return false;
                }
                return true;
            }
        }

        public void UIPlaySoundOnClick()
        {
            if(CanPlay)
                AudioMgr.CriPlayUISound(CriCueSheet_OnClick, CriCueName_OnClick);
        }

        public void UIPlaySoundMouseOn()
        {
            if (CanPlay)
                AudioMgr.CriPlayUISound(CriCueSheet_MouseOn, CriCueName_MouseOn);
        }

        public void OnPointerEnter(UnityEngine.EventSystems.PointerEventData eventData)
        {
            UIPlaySoundMouseOn();
        }

        public void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
        {
            UIPlaySoundOnClick();
        }
    }
}
