/*
 * A banner that sets its text, swaps the icon only when a sprite is given, and shows or hides
 * itself by toggling its own GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LORVIRA.UI
{
    public class Banner : MonoBehaviour
    {
        [SerializeField]
        private Image icon;
        [SerializeField]
        private Text message;

        public void Show(string text, Sprite sprite = null)
        {
            if (sprite)
                icon.sprite = sprite;
            message.text = text;
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
