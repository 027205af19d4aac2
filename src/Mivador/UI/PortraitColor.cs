/*
 * Recolors a portrait in two groups: SetColor gives every listed body image one color and every
 * listed horse image another, and leaves unlisted images untouched.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace Mivador.UI
{
    public class PortraitColor : MonoBehaviour
    {
        public List<Image> ListBodyImage = new List<Image>();
        public List<Image> ListHorseImage = new List<Image>();

        public void SetColor(Color body, Color horse)
        {
            ListBodyImage.ForEach(e => e.color = body);
            ListHorseImage.ForEach(e => e.color = horse);
        }
    }
}
