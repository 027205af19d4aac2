/*
 * Holds the icon and text that the read-only ability list fills.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_Panel_AbilityItem_ReadOnlyView : MonoBehaviour
    {
        public Image Img;
        public Text Txt;
    }
}
