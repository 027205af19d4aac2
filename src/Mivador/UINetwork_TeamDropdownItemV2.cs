/*
 * One entry in the team dropdown list. Its label switches between the Normal and Hover colors on
 * pointer enter and exit, and goes back to Normal on Awake and whenever the entry is disabled. A
 * click is passed on to the OnItemClicked action of the nearest UINetwork_TeamDropdownV2 parent.
 */
namespace Mivador
{
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;

    public class UINetwork_TeamDropdownItemV2 : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
    {
        [SerializeField]
        private Text Label;

        [SerializeField]
        private Color Normal;
        [SerializeField]
        private Color Hover;

        private void Awake()
        {
            Label.color = Normal;
        }

        /// <summary>
        /// Resets the color, so an entry disabled while hovered does not reappear in the hover
        /// color.
        /// </summary>
        private void OnDisable()
        {
            Label.color = Normal;
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            Label.color = Hover;
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            Label.color = Normal;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // Looked up on every click rather than cached; an entry with no such parent does
            // nothing.
            var Dropdown = GetComponentInParent<UINetwork_TeamDropdownV2>();
            if (Dropdown != null)
            {
                Dropdown.OnItemClicked?.Invoke();
            }
        }
    }
}
