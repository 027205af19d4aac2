/*
 * Drives the nearest Animator on this object or a parent, found once in Awake: pointer enter fires
 * the "Highlighted" trigger and pointer exit fires "Normal".
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Mivador
{


    public class MivadorMouseEventAnimator : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler

    {
        protected Animator _anim;

        void Awake()
        {
            _anim = GetComponentInParent<Animator>();
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            _anim.SetTrigger("Highlighted");
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            _anim.SetTrigger("Normal");
        }
    }
}
