/*
 * Shows one player's combat results on the match result screen as a timed sequence. Display stops
 * any running sequence and starts CoDisplayProcess, which records the data, fills the mask, then
 * reveals each icon and its value in turn, pausing in unscaled time only when animating. A run
 * without animation sets AnimFinished, and while it stays set every later Display skips animation.
 * Hide either deactivates the object at once or first replays the stored data without animation
 * through CoHideProcess. ManagementPageAlreadyRead decides whether the MVP border and management
 * title are also shown here.
 */
using System.Collections;
using UnityEngine;
using Mivador.Unit;
using UnityEngine.UI;

namespace Mivador.UI {
    public class UI_MatchResultDataUnit_Combat : UI_MatchResultDataUnit_Base {
        [Header("Settings")]
        public float DisplayIconDuration;
        public float MVPIconDuration = 0.5F;

        [Header("Component References")]
        public Image MaskImage;
        public UI_TextWithLimitDisplayLength PlayerName;
        public UI_MatchResult_DisplayIcon KillCounterIcon;
        public UI_MatchResult_DisplayUnit_Counter FootmanKillCounterDisplayUnit;
        public UI_MatchResult_DisplayUnit_Counter CavalryKillCounterDisplayUnit;

        public UI_MatchResult_DisplayIcon HeroCounterIcon;
        public UI_MatchResult_DisplayUnit_Hero HeroCounterDisplayUnit;

        public UI_MatchResult_DisplayIcon KeyPointCounterIcon;
        public UI_MatchResult_DisplayUnit_IconDataBase KeyPointCounterDisplayUnit; 

        public UI_MatchResult_DisplayIcon DeadCounterIcon;
        public UI_MatchResult_DisplayUnit_Counter DeadCounterDisplayUnit;

        public GameObjectActiveSwitchGenericEnum_CombatTitle CombatTitleMark;
        public GameObjectActiveSwitchGenericEnum_ManagementTitle ManagementTitleMark;

        public Image LocalPlayerBorder;
        public Image MVPPlayerBorder;

        [Header("Runtime Parameters")]
        public bool AnimFinished;
        /// <summary>
        /// When true, the MVP border and the management title appear together with the name,
        /// without animation.
        /// </summary>
        public bool ManagementPageAlreadyRead;
        /// <summary>
        /// Holds the last data given to CoDisplayProcess so CoHideProcess can replay it.
        /// </summary>
        protected MatchResultData _recordData = new MatchResultData();
        /// <summary>
        /// Kept so StopDisplayProcess can stop a running sequence before a new one starts.
        /// </summary>
        protected IEnumerator _currentCoDisplay;
        protected IEnumerator _currentCoHide;

        /// <summary>
        /// Calling again while a sequence runs restarts it, because the old coroutines and child
        /// animations are stopped first. The object is activated before StartCoroutine, since Unity
        /// cannot start a coroutine on an inactive object.
        /// </summary>
        public override void Display(MatchResultData match_result_data, bool use_animation = true, float latency = 0F) {
            if (AnimFinished) {
                use_animation = false;
            }

            gameObject.SetActive(true);

            StopDisplayProcess();

            _currentCoDisplay = CoDisplayProcess(match_result_data, use_animation, latency);
            StartCoroutine(_currentCoDisplay);
        }

        /// <summary>
        /// Stops the mask fill, the sequence itself and the animation of every icon and display
        /// unit.
        /// </summary>
        protected void StopDisplayProcess() {
            if (_current_CoMaskFillEffect != null) {
                StopCoroutine(_current_CoMaskFillEffect);
            }

            if (_currentCoDisplay != null) {
                StopCoroutine(_currentCoDisplay);
            }

            KillCounterIcon.StopAnim();
            FootmanKillCounterDisplayUnit.StopAnim();
            CavalryKillCounterDisplayUnit.StopAnim();

            HeroCounterIcon.StopAnim();
            HeroCounterDisplayUnit.StopAnim();

            KeyPointCounterIcon.StopAnim();
            KeyPointCounterDisplayUnit.StopAnim();

            DeadCounterIcon.StopAnim();
            DeadCounterDisplayUnit.StopAnim();
        }

        protected IEnumerator CoDisplayProcess(MatchResultData match_result_data, bool use_animation, float latency) {
            // The data is recorded before the first yield, so it is kept even if the sequence is
            // stopped early.
            _recordData.DeepClone(match_result_data);

            if (match_result_data.IsLocalPlayer) {
                 LocalPlayerBorder.enabled = true;
            }

            // Only the latency wait depends on animation; the end-of-frame wait always happens, so
            // even a non-animated run finishes a frame later, not inside the Display call.
            if (use_animation) {
                yield return new WaitForSecondsRealtime(latency);
            }
            yield return new WaitForEndOfFrame();



            PlayerName.UpdateText(match_result_data.PlayerName);
            PlayerName.TextRef.color = CurrentBaseT<TroopColorMgr>.current.TroopColor(match_result_data.GroupID);

            if (ManagementPageAlreadyRead) {
                if (match_result_data.IsHighestOverAllScore) {
                    MVPPlayerBorder.enabled = true;
                }

                ManagementTitleMark.Show(match_result_data.CurrentManagementTitle, false); 
            }

            // Without animation the fill gets zero duration; with it, the first icon starts
            // halfway through the fill, e.g. a MaskDuration of 1 gives a 0.5 s wait.
            _current_CoMaskFillEffect = CoMaskFillEffect(MaskImage, use_animation ? MaskDuration : 0F);
            StartCoroutine(_current_CoMaskFillEffect);


            if (use_animation) {
                yield return new WaitForSecondsRealtime(MaskDuration * 0.5F);
            }


            // Each section shows its icon, waits IconDelay, then shows its values with BarDelay
            // after each; with IconDelay 0.1 and BarDelay 0.2 the kill section takes 0.1 + 0.2 +
            // 0.2 = 0.5 s.
            KillCounterIcon.Display(DisplayIconDuration, use_animation);

            if (use_animation) {
                yield return new WaitForSecondsRealtime(IconDelay);
            }


            FootmanKillCounterDisplayUnit.Display(match_result_data.FootmanKillCount, use_animation);
            if (use_animation) {
                yield return new WaitForSecondsRealtime(BarDelay);
            }


            CavalryKillCounterDisplayUnit.Display(match_result_data.CavalryKillCount, use_animation);
            if (use_animation) {
                yield return new WaitForSecondsRealtime(BarDelay);
            }


            HeroCounterIcon.Display(DisplayIconDuration, use_animation);

            if (use_animation) {
                yield return new WaitForSecondsRealtime(IconDelay);
            }


            HeroCounterDisplayUnit.Display(match_result_data.HeroKillGroupIDList, use_animation);
            if (use_animation) {
                yield return new WaitForSecondsRealtime(BarDelay);
            }


            KeyPointCounterIcon.Display(DisplayIconDuration, use_animation);

            if (use_animation) {
                yield return new WaitForSecondsRealtime(IconDelay);
            }


            KeyPointCounterDisplayUnit.Display(match_result_data.KeyPointDataIDList, use_animation);
            if (use_animation) {
                yield return new WaitForSecondsRealtime(BarDelay);
            }





            DeadCounterIcon.Display(DisplayIconDuration, use_animation);

            if (use_animation) {
                yield return new WaitForSecondsRealtime(IconDelay);
            }

            DeadCounterDisplayUnit.Display(match_result_data.DeadCount, use_animation);
            if (use_animation) {
                yield return new WaitForSecondsRealtime(BarDelay);
            }

            // The combat title comes last and uses the same animation setting as the rest.
            CombatTitleMark.Show(match_result_data.CurrentCombatTitle, use_animation);


            // Only a non-animated run marks the unit finished; after an animated run AnimFinished
            // stays false, so a later Hide still goes through CoHideProcess.
            if (!use_animation) {
                AnimFinished = true;
            }
        }

        /// <summary>
        /// AnimFinished is set right after the hide coroutine starts, so any Display called after
        /// Hide skips animation.
        /// </summary>
        public override void Hide() {
            if (AnimFinished) {
                gameObject.SetActive(false);

            } else {
                StopHideProcess();

                _currentCoHide = CoHideProcess();
                StartCoroutine(_currentCoHide);
                AnimFinished = true;
            }
        }

        /// <summary>
        /// Display also stops the running sequence, so the data is redrawn at once without
        /// animation before the object is deactivated.
        /// </summary>
        protected IEnumerator CoHideProcess() {
            Display(_recordData, false, 0F);

            float time_exceed_counter = 0F;
            while (!AnimFinished) {
                yield return null;
                time_exceed_counter += Time.unscaledDeltaTime;
                if (time_exceed_counter < 0.5F) {
                    break;
                }
            }

            gameObject.SetActive(false);
        }

        /// <summary>
        /// Stops only the hide coroutine; the display sequence is stopped separately.
        /// </summary>
        protected void StopHideProcess() {
            if (_currentCoHide != null) {
                StopCoroutine(_currentCoHide);
            }
        }
    }
}
