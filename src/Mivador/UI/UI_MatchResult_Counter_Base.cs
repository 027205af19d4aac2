/*
 * Serves as the base for a single counter icon in a result row; its methods swap the sprite or the
 * tint of CounterImage, which must be assigned in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace Mivador.UI
{
    public class UI_MatchResult_Counter_Base : MonoBehaviour
    {
        [Header("Component References")]
        [SerializeField] protected Image CounterImage;

        public void ChangeSprite(Sprite target_sprite)
        {
            this.CounterImage.sprite = target_sprite;
        }

        public void ChangeColor(Color target_color)
        {
            this.CounterImage.color = target_color;
        }
    }
}
