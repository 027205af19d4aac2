/*
 * A dialog that hides itself when it is clicked or when any key or mouse button is held. Show and
 * Hide only toggle its GameObject.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Mivador
{
    public class UI_CADPA : MonoBehaviour, IPointerClickHandler
    {
        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        private void Update()
        {
            // Checked every frame while the dialog is active.
            if (Input.anyKey)
            {
                Hide();
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            Hide();
        }
    }
}
