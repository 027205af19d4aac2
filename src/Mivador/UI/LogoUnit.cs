/*
 * Fades a group of UI Text and Image elements between two colours along a linear ease.
 * SwitchUnitOn and SwitchUnitOff share one pattern. Each first calls ResetEase to cancel the
 * running ease, then builds a new ease. Its per-step callback lerps every element's colour by the
 * eased percent, and its finish callback snaps every colour to the end value. Only the latest ease
 * is kept in the field, so a new switch replaces the fade in progress.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LORVIRA;
namespace Mivador.UI
{
    public class LogoUnit : MonoBehaviour
    {
        [SerializeField]
        private List<Text> text_list = new List<Text>();

        [SerializeField]
        private List<Image> image_list = new List<Image>();

        [ColorHtmlProperty]
        public Color EnableColor = new Color(1, 1, 1, 1);

        /// <summary>
        /// The default is transparent black, so a unit switched off is invisible.
        /// </summary>
        [ColorHtmlProperty]
        public Color DisableColor = new Color(0, 0, 0, 0);

        /// <summary>
        /// Holds the most recent ease so the next switch can cancel it.
        /// </summary>
        private LORVIRAEase ease;
        public void SwitchUnitOn(float animation_time)
        {
            // Cancels a fade still running, so two eases never write colours at the same time.
            ResetEase();
            ease = new LORVIRAEase();
            // Unscaled time is requested, to match the real-time waits LogoManager uses between
            // switches.
            ease.UnScaledTime = true;
            // With the default colours, percent 0.5 gives (0.5, 0.5, 0.5, 0.5). Color.Lerp clamps
            // percent to the range 0 to 1.
            ease.OnEasing += delegate (float percent)
            {
                foreach (var text in text_list)
                {
                    text.color = Color.Lerp(DisableColor, EnableColor, percent);
                }
                foreach (var image in image_list)
                {
                    image.color = Color.Lerp(DisableColor, EnableColor, percent);
                }
            };
            // Sets the exact EnableColor at the end, so the final colour does not depend on the
            // last eased step.
            ease.OnFinish += delegate ()
            {
                Debug.Log("On Finished");
                foreach (var text in text_list)
                {
                    text.color = EnableColor;
                }
                foreach (var image in image_list)
                {
                    image.color = EnableColor;
                }
            };
            ease.StartEasing(animation_time, LORVIRAEase.EaseType.linear, null);
        }

        public void SwitchUnitOff(float animation_time)
        {
            ResetEase();
            ease = new LORVIRAEase();
            ease.UnScaledTime = true;
            // The same as the fade in, with the lerp direction reversed: percent 0 is EnableColor
            // and percent 1 is DisableColor.
            ease.OnEasing += delegate (float percent)
            {
                foreach (var text in text_list)
                {
                    text.color = Color.Lerp(EnableColor, DisableColor, percent);
                }
                foreach (var image in image_list)
                {
                    image.color = Color.Lerp(EnableColor, DisableColor, percent);
                }
            };
            ease.OnFinish += delegate ()
            {
                Debug.Log("Off Finished");
                foreach (var text in text_list)
                {
                    text.color = DisableColor;
                }
                foreach (var image in image_list)
                {
                    image.color = DisableColor;
                }
            };
            ease.StartEasing(animation_time, LORVIRAEase.EaseType.linear, null);
        }

        /// <summary>
        /// Also callable from outside to stop a fade. The field keeps the cancelled instance until
        /// the next switch replaces it.
        /// </summary>
        public void ResetEase()
        {
            if (ease != null)
            {
                ease.Cancel();
            }
        }
    }
}
