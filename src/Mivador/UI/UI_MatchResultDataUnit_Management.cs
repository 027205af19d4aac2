/*
 * Shows one player's management results as a timed sequence in the same way as the combat unit:
 * Display restarts CoDisplayProcess, which records the data, fills the mask and reveals item,
 * construction, siege machine, coin and score icons and values one after another, pausing in
 * unscaled time only when animating. After the score it shows the management title and, for the
 * player with the highest overall score, an MVP mark, animation and border. A non-animated run
 * sets AnimFinished, making later Display calls skip animation and Hide deactivate at once;
 * otherwise Hide first replays the stored data without animation through CoHideProcess.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Mivador.Unit;

namespace Mivador.UI {
    public class UI_MatchResultDataUnit_Management : UI_MatchResultDataUnit_Base {
        [Header("Settings")]
        public float DisplayIconDuration;
        /// <summary>
        /// Realtime wait after starting the FadeIn animation before the MVP border is enabled.
        /// </summary>
        public float MVPIconDuration = 0.5F;

        [Header("Component References")]
        public Image MaskImage;
        public UI_TextWithLimitDisplayLength PlayerName;

        public UI_MatchResult_DisplayIcon ItemCounterIcon;
        public UI_MatchResult_DisplayUnit_Ability ItemCounterDisplayUnit;

        public UI_MatchResult_DisplayIcon ConstructionCounterIcon;
        public UI_MatchResult_DisplayUnit_Ability ConstructionCounterDisplayUnit;

        public UI_MatchResult_DisplayIcon SiegeMachineCounterIcon;
        public UI_MatchResult_DisplayUnit_Ability SiegeMachineCounterDisplayUnit;

        public UI_MatchResult_DisplayIcon CoinCounterIcon;
        public UI_MatchResult_DisplayUnit_Counter CoinCounterDisplayUnit;

        public UI_MatchResult_DisplayIcon ScoreIcon;
        public UI_MatchResult_DisplayUnit_Counter ScoreDisplayUnit;

        public GameObjectActiveSwitchGenericEnum_CombatTitle CombatTitleMark;
        public GameObjectActiveSwitchGenericEnum_ManagementTitle ManagementTitleMark;
        public GameObjectActiveSwitch OverAllScoreMark;
        /// <summary>
        /// Needs states named FadeIn and Stastic, which CoDisplayProcess plays by name.
        /// </summary>
        public Animator OverAllScoreAnim;
        public Image LocalPlayerBorder;
        public Image MVPPlayerBorder;

        [Header("Runtime Parameters")]
        public bool AnimFinished;
        /// <summary>
        /// When true, the combat title appears together with the name, without animation.
        /// </summary>
        public bool CombatPageAlreadyRead;
        /// <summary>
        /// Holds the last data given to CoDisplayProcess so CoHideProcess can replay it.
        /// </summary>
        protected MatchResultData _recordData = new MatchResultData();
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

            ItemCounterIcon.StopAnim();
            ItemCounterDisplayUnit.StopAnim();

            ConstructionCounterIcon.StopAnim();
            ConstructionCounterDisplayUnit.StopAnim();

            SiegeMachineCounterIcon.StopAnim();
            SiegeMachineCounterDisplayUnit.StopAnim();

            CoinCounterIcon.StopAnim();
            CoinCounterDisplayUnit.StopAnim();

            ScoreIcon.StopAnim();
            ScoreDisplayUnit.StopAnim();
        }

        protected IEnumerator CoDisplayProcess(MatchResultData match_result_data, bool use_animation, float latency) {
            // Recorded before the first yield, so the data is kept even if the sequence is stopped
            // early.
            _recordData.DeepClone(match_result_data);

            if (match_result_data.IsLocalPlayer) {
                 LocalPlayerBorder.enabled = true;
            }

            if (use_animation) {
                yield return new WaitForSecondsRealtime(latency);
            }
            // This wait happens even without animation, so a non-animated run finishes a frame
            // later, not inside the Display call.
            yield return new WaitForEndOfFrame();

            PlayerName.UpdateText(match_result_data.PlayerName);
            PlayerName.TextRef.color = CurrentBaseT<TroopColorMgr>.current.TroopColor(match_result_data.GroupID);


            if (CombatPageAlreadyRead) { 
                CombatTitleMark.Show(match_result_data.CurrentCombatTitle, false); 
            }

            // Without animation the fill gets zero duration; with it, the first icon starts
            // halfway through the fill, e.g. a MaskDuration of 1 gives a 0.5 s wait.
            _current_CoMaskFillEffect = CoMaskFillEffect(MaskImage, use_animation ? MaskDuration : 0F);
            StartCoroutine(_current_CoMaskFillEffect);

            if (use_animation) {
                yield return new WaitForSecondsRealtime(MaskDuration * 0.5F);
            }

            // Each of the five sections waits IconDelay after its icon and BarDelay after its
            // value; with IconDelay 0.1 and BarDelay 0.2 they take 5 × 0.3 = 1.5 s before the
            // title.
            ItemCounterIcon.Display(DisplayIconDuration, use_animation);

            if (use_animation) {
                yield return new WaitForSecondsRealtime(IconDelay);              
            }


            ItemCounterDisplayUnit.Display(match_result_data.ItemAbilityIDList, use_animation);
            if (use_animation)
            {
                yield return new WaitForSecondsRealtime(BarDelay);
            }

            ConstructionCounterIcon.Display(IconDuration, use_animation);
            if (use_animation) {
                yield return new WaitForSecondsRealtime(IconDelay);
            }

            ConstructionCounterDisplayUnit.Display(match_result_data.ConstructionAbilityIDList, use_animation);
            if (use_animation) {
                yield return new WaitForSecondsRealtime(BarDelay);
            }


            SiegeMachineCounterIcon.Display(IconDuration, use_animation);
            if (use_animation) {
                yield return new WaitForSecondsRealtime(IconDelay);
            }

            SiegeMachineCounterDisplayUnit.Display(match_result_data.SiegeMachineAbilityIDList, use_animation);
            if (use_animation) {
                yield return new WaitForSecondsRealtime(BarDelay);
            }


            CoinCounterIcon.Display(IconDuration, use_animation);
            if (use_animation) {
                yield return new WaitForSecondsRealtime(IconDelay);
            }

            CoinCounterDisplayUnit.Display(match_result_data.CoinCount, use_animation);         
            if (use_animation)
            {
                yield return new WaitForSecondsRealtime(BarDelay);
            }

            ScoreIcon.Display(IconDuration, use_animation);
            if (use_animation) {
                yield return new WaitForSecondsRealtime(IconDelay);
            }

            // The cast drops any fraction of the overall score, e.g. 12.8 shows as 12.
            ScoreDisplayUnit.Display((int)match_result_data.OverAllScore, use_animation);
            if (use_animation)
            {
                yield return new WaitForSecondsRealtime(BarDelay);
            }

            ManagementTitleMark.Show(match_result_data.CurrentManagementTitle, use_animation);

            if (use_animation) {
                yield return new WaitForSecondsRealtime(BarDelay);
            }

            // With animation the mark fades in and the border waits MVPIconDuration (0.5 s by
            // default); without it the Animator jumps straight to the Stastic state and the border
            // appears at once.
            if (match_result_data.IsHighestOverAllScore) {
                OverAllScoreMark.Show(0);

                if (use_animation) {
                    OverAllScoreAnim.Play("FadeIn");

                    yield return new WaitForSecondsRealtime(MVPIconDuration);

                } else {
                    OverAllScoreAnim.Play("Stastic");
                }

                MVPPlayerBorder.enabled = true;
            }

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
