/*
 * Runs one bar of an upgrade level display. Highlight switches between its on and off images, and
 * Blink fades the on image in and out repeatedly. Flash shows a flash object that fades out over
 * half a second and is then hidden. The flash starts hidden from Awake.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace LORVIRA.UI
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(Image))]
    public class UI_UpgradeLevelBar : MonoBehaviour, IUpgradeLevelBar
    {
        [SerializeField] private Image onImage;
        [SerializeField] private Image offImage;
        [SerializeField] private GameObject flash;

        void Awake() => DisableFlash();

        public void Blink(bool enable)
        {
            // The colour alpha is zeroed before CoBlink reads it, so the first fade targets 1.
            onImage.color = new Color(1f, 1f, 1f, 0f);
            onImage.enabled = enable;

            if (enable)
            {
                StartCoroutine(CoBlink(onImage));
            }
        }

        public void Flash()
        {
            flash.SetActive(true);
            var flashImg = flash.GetComponent<Image>();
            if (flashImg)
            {
                // The renderer alpha is reset to 1, so each Flash starts fully visible even after
                // an earlier fade.
                flashImg.canvasRenderer.SetAlpha(1f);
                flashImg.CrossFadeAlpha(0f, 0.5f, true);
            }

            // Matches the 0.5 s fade; the image's alpha is restored to 1 at the next Flash.
            Invoke(nameof(DisableFlash), 0.5f);
        }

        public void Show(bool enable)
        {
            gameObject.SetActive(enable);
        }

        public void Highlight(bool isOn)
        {
            if (isOn)
            {
                // Restores both the colour alpha and the renderer alpha to 1 at once, undoing
                // whatever Blink left behind.
                var c = onImage.color;
                c.a = 1f;
                onImage.color = c;
                onImage.CrossFadeAlpha(1f, 0f, true);
            }
            onImage.enabled = isOn;
            offImage.enabled = !isOn;
        }

        /// <summary>
        /// Alternates the fade target between 0 and 1 every half second of real time, ignoring time
        /// scale. It stops at the first check after the image is disabled, for example by
        /// Blink(false) or Highlight(false).
        /// </summary>
        IEnumerator CoBlink(Image img)
        {
            const float duration = 0.5f;
            var alpha = img.color.a;
            while (img.enabled)
            {
                alpha = 1f - alpha;
                img.CrossFadeAlpha(alpha, duration, true);
                yield return new WaitForSecondsRealtime(duration);
            }
        }

        private void DisableFlash() => flash.SetActive(false);
    }
}
