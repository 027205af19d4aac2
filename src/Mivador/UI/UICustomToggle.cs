/*
 * Switches between three state objects for a Toggle: normal, hover and highlight, at indices 0, 1
 * and 2 of a cached list. While the toggle is on, the highlight object shows whatever the pointer
 * does. While it is off, entering shows hover, and leaving or unchecking shows normal. Pointer
 * down and up only forward to the optional callbacks.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

namespace Mivador.UI
{
    public class UICustomToggle : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler
    {
        public Toggle Tog;

        public GameObject GoNormal;
        public GameObject GoHover;
        public GameObject GoHighlight;

        List<GameObject> _listCache = new List<GameObject>();

        public Action OnClickDown;
        public Action OnClickUp;


        void Awake()
        {
            _listCache.Add(GoNormal);
            _listCache.Add(GoHover);
            _listCache.Add(GoHighlight);

            Tog = null == Tog ? GetComponent<Toggle>() : Tog;
            if (null == Tog)
            {
                // With no Toggle in the field or on this object, the component removes itself,
                // because every display handler reads Tog.isOn.
                Destroy(this);
            }
        }

        void Display(int index)
        {
            int max = _listCache.Count;
            for (int i = 0; i < max; i++)
            {
                // Unassigned state objects are skipped, so a toggle may leave one out, such as the
                // hover object.
                if (null == _listCache[i])
                {
                    continue;
                }
                _listCache[i].SetActive(i == index);
            }
        }


        public void OnTogValueChanged()
        {

            Display(Tog.isOn ? 2 : 0);
        }

        void IPointerEnterHandler.OnPointerEnter(PointerEventData eventData)
        {
            Display(Tog.isOn ? 2 : 1);
        }


        void IPointerExitHandler.OnPointerExit(PointerEventData eventData)
        {
            Display(Tog.isOn ? 2 : 0);

        }

        public void OnPointerDown(PointerEventData eventData)
        {
            OnClickDown?.Invoke();
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            OnClickUp?.Invoke();
        }
    }
}
