/*
 * Animates one tutorial UI element between a shown state and a hidden state. Each switch slides
 * the container from its current position toward EnablePos or DisablePos, and blends every listed
 * Text and Image toward EnableColor or DisableColor, over a half-second linear ease. Each switch
 * cancels the previous ease first, so rapid toggles continue from the current position and colour
 * instead of stacking.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI {
    public class TutorialUnit : MonoBehaviour {
        [ColorHtmlProperty] public Color EnableColor = new Color(255, 255, 255, 255);
        [ColorHtmlProperty] public Color DisableColor = new Color(0, 0, 0, 0);
        public Transform EnablePos;
        public Transform DisablePos;
        /// <summary>
        /// Duration passed to every ease; being private, it cannot be set from the Inspector.
        /// </summary>
        private float AnimationTime = 0.5f;
        [SerializeField] private Transform UI_container;
        [SerializeField] private List<Text> text_list = new List<Text>();
        [SerializeField] private List<Image> image_list = new List<Image>();

        void Awake() {
            // Falls back to this object's own transform so the movement code always has a
            // container to move.
            if (UI_container == null) {
                UI_container = this.transform;
            }
            // Applies the disabled colour at full weight at once, so the unit starts in its hidden
            // colour before any switch.
            SetColor(DisableColor, 1f);
        }

        LORVIRA.LORVIRAEase ease;
        public void SwitchUnitOn() {
            ResetEase();
            // Captured once per switch so an interrupted animation continues from where the
            // container was.
            Vector3 start_pos = UI_container.position;
            ease = new LORVIRA.LORVIRAEase();
            ease.UnScaledTime = true;
            ease.OnEasing += delegate (float percent) {
                if (EnablePos != null) {
                    // A missing EnablePos leaves the position alone, and only the colour changes.
                    UI_container.position = Vector3.Lerp(start_pos, EnablePos.position, percent);
                }
                SetColor(EnableColor, percent);
            };
            ease.OnFinish += delegate () {
                if (EnablePos != null) {
                    UI_container.position = EnablePos.position;
                }
                SetColor(EnableColor, 1f);
            };
            ease.StartEasing(AnimationTime, LORVIRA.LORVIRAEase.EaseType.linear);
        }
        public void SwitchUnitOff() {
            ResetEase();
            Vector3 start_pos = UI_container.position;
            ease = new LORVIRA.LORVIRAEase();
            ease.UnScaledTime = true;
            ease.OnEasing += delegate (float percent) {
                if (DisablePos != null) {
                    UI_container.position = Vector3.Lerp(start_pos, DisablePos.position, percent);
                }
                SetColor(DisableColor, percent);
            };
            ease.OnFinish += delegate () {
                if (DisablePos != null) {
                    UI_container.position = DisablePos.position;
                }
                SetColor(DisableColor, 1f);
            };
            ease.StartEasing(AnimationTime, LORVIRA.LORVIRAEase.EaseType.linear);
        }

        /// <summary>
        /// Lerps from each element's current colour, not from a fixed start, so repeated calls with
        /// a rising percent approach the target faster than linearly; a percent of 1 lands exactly
        /// on it.
        /// </summary>
        private void SetColor(Color color, float percent = 1f) {
            foreach (var image in text_list) {
                image.color = Color.Lerp(image.color, color, percent);
            }
            foreach (var image in image_list) {
                image.color = Color.Lerp(image.color, color, percent);
            }
        }

        /// <summary>
        /// Cancels the running ease, if any, so that only one ease moves the container at a time.
        /// </summary>
        public void ResetEase() {
            if (ease != null) {
                ease.Cancel();
            }
        }
    }
}
