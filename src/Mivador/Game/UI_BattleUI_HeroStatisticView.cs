/*
 * Fills one hero's panel on the battle result screen. The portrait path picks a troop by index
 * from the hero manager and shows either the presence or the absence layout, each in a win or loss
 * variant. It then moves the portrait under the success or failure root and hands the troop to the
 * kill-count view. The experience bar and the casualty number animate separately, both on unscaled
 * time so they still move while the time scale is zero. Each new call cancels the previous
 * animation first.
 */
using System.Collections;
using System.Collections.Generic;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.UI;
using Mivador.UI;
using LORVIRA;

namespace Mivador.Game
{
    public class UI_BattleUI_HeroStatisticView : MonoBehaviour
    {
        public Material MatGray = null;
        public GameObject GoHeroPresence;
        public GameObject GoHeroAbsence;
        public Image HeroPortrait;
        public RectTransform RootHeroPortraitSuccess;
        public RectTransform RootHeroPortraitFailure;
        public Text TxtLevel;
        public Image ImgExperience;
        public Text TxtCasualty;
        public UI_BattleUI_KillCountView KillCount;

        [Header("RuntimeParameters")]
        public Troop RepresentingTroop;
        public bool IsExpInited = false;

        int previous_exp;
        int added_exp;
        IEnumerator cuurent_co_exp_display;

        #region life-cycle
        private void Awake()
        {
            MVCConnector.InstantiateMVC(this);
        }
        #endregion

        public void ShowPortraitAndKillCount(int hero_index, bool player_win, bool use_animation = true)
        {
            var hero_list = CurrentBaseT<GameHeroMgr>.current.ListTroopAll;
            // With no list or an index past the end, RepresentingTroop keeps its current value, so
            // a panel never given a troop falls through to the absence layout.
            if (hero_list == null || hero_index >= hero_list.Count)
            {
                ShowPortraitAndKillCount(player_win, use_animation);
                return;
            }
            RepresentingTroop = hero_list[hero_index];
            ShowPortraitAndKillCount(player_win, use_animation);
        }

        public void ShowPortraitAndKillCount(bool player_win, bool use_animation)
        {
            // With no troop, only the absence layout is shown. Its switch gets index 0 on a win
            // and 1 on a loss, and is set to show again automatically when reactivated.
            if (null == RepresentingTroop)
            {
                GoHeroPresence.SetActive(false);
                GoHeroAbsence.SetActive(true);

                GoHeroAbsence.GetComponent<GameObjectActiveSwitch>().Show(player_win ? 0 : 1);
                GoHeroAbsence.GetComponent<GameObjectActiveSwitch>().AutoShowWhenActived = true;

                return;
            }

            GoHeroPresence.SetActive(true);
            GoHeroAbsence.SetActive(false);

            GoHeroPresence.GetComponent<GameObjectActiveSwitch>().Show(player_win ? 0 : 1);
            GoHeroPresence.GetComponent<GameObjectActiveSwitch>().AutoShowWhenActived = true;

            // Any exception while reaching the portrait texture is swallowed, so the rest of the
            // panel still fills in, keeping the image the portrait already had.
            try
            {
                var portrait_texture = RepresentingTroop.Data.CustomizedPortrait.TPortrait;
                MivadorTextureUtility.UpdateImage(HeroPortrait, portrait_texture, true);
            }
            catch
            {
            }

            // SetParent keeps the world transform by default, which can change the local scale, so
            // the scale is reset to one afterwards.
            HeroPortrait.transform.SetParent(player_win ? RootHeroPortraitSuccess : RootHeroPortraitFailure);
            HeroPortrait.gameObject.SetActive(true);
            HeroPortrait.transform.localScale = Vector3.one;

            // Fallen heroes get the gray material; survivors keep whatever material the portrait
            // already has.
            if (!RepresentingTroop.Survival)
                HeroPortrait.material = MatGray;

            KillCount.Show(RepresentingTroop, use_animation);
        }

        /** PROPERTY XP BAR OF HERO 起 (PYBOHEROXPB) **/

        void UpdateExperienceLevelUGUI(ReadOnlyDataHeroExperienceLevelUp xp_data, int xp)
        {
            // Sizes the fill image to the experience fraction of its parent's width, keeping the
            // parent's height, and shows the level one-based. With a parent 200 wide and XPPercent
            // 0.25, the fill is 50 wide.
            var expCap = ImgExperience.transform.parent.GetComponent<Image>().GetComponent<RectTransform>().sizeDelta;
            var expWidth = expCap.x;
            var expRT = ImgExperience.GetComponent<RectTransform>();
            expCap.x = xp_data.XPPercent(xp) * expWidth;
            TxtLevel.text = "等级 " + (xp_data.Xp2Level(xp) + 1).ToString();
            expRT.sizeDelta = expCap;
        }

        /// <summary>
        /// Only the first call records the starting experience and the gain. Later calls replay
        /// from those stored values and ignore their own xp arguments until IsExpInited is cleared.
        /// A running bar animation is stopped before the new one starts.
        /// </summary>
        public void ShowExperienceLevelAnimation(ReadOnlyDataHeroExperienceLevelUp xp_data, int xp, int xp_added, bool use_animation = true)
        {
            if (!IsExpInited)
            {
                previous_exp = xp;
                added_exp = xp_added;
                IsExpInited = true;
            }

            if (cuurent_co_exp_display != null)
            {
                StopCoroutine(cuurent_co_exp_display);
                cuurent_co_exp_display = null;
            }

            cuurent_co_exp_display = CoShowExperienceLevelAnimation(xp_data, use_animation);

            StartCoroutine(cuurent_co_exp_display);
        }

        IEnumerator CoShowExperienceLevelAnimation(ReadOnlyDataHeroExperienceLevelUp xpData, bool use_animation = true)
        {
            // With no gain the bar is drawn once at the starting value; without animation it jumps
            // straight to the final value.
            if (added_exp == 0)
            {
                UpdateExperienceLevelUGUI(xpData, previous_exp);

                yield break;
            }

            if (!use_animation)
            {
                UpdateExperienceLevelUGUI(xpData, previous_exp + added_exp);
                yield break;
            }

            float floatXP = previous_exp;
            // The duration grows at 400 experience per second, clamped to 0.1 to 2 seconds. A gain
            // of 200 takes 0.5 seconds at 400 per second; a gain of 1000 is capped at 2 seconds,
            // at 500 per second.
            float duration = Mathf.Clamp((added_exp / 400f), 0.1f, 2);
            float delta = added_exp / duration;
            float timer = 0f;

            var expCap = ImgExperience.transform.parent.GetComponent<Image>().GetComponent<RectTransform>().sizeDelta;
            var expRT = ImgExperience.GetComponent<RectTransform>();

            while (timer < duration)
            {
                timer += Time.unscaledDeltaTime;

                floatXP += delta * Time.unscaledDeltaTime;

                UpdateExperienceLevelUGUI(xpData, (int)floatXP);

                yield return null;
            }

            // Frame steps rarely land exactly on the total, so after the loop the bar is set to
            // the exact final value.
            UpdateExperienceLevelUGUI(xpData, previous_exp + added_exp);

            yield return null;
        }

        /** PROPERTY XP BAR OF HERO 结(PYBOHEROXPB) **/
        /** PROPERTY CASUALTY OF HERO 起 (PYBOHEROCSLTY) **/

        LORVIRAEase<int> current_casualty_ease = new LORVIRAEase<int>();

        /// <summary>
        /// Cancels any running count and replaces its callbacks with empty ones before new handlers
        /// are added, so handlers from an earlier call never write the label. Zero casualties
        /// return after that, leaving the label untouched.
        /// </summary>
        public void ShowCasualty(int casualty, bool use_animation = true)
        {
            if (current_casualty_ease != null)
            {
                current_casualty_ease.Cancel();
                current_casualty_ease.OnEasing = (p) => { };
                current_casualty_ease.OnFinish = () => { };
            }

            if (casualty == 0) return;

            if (!use_animation)
            {
                TxtCasualty.text = casualty + "";

                return;
            }

            current_casualty_ease.StartValue = 0;
            current_casualty_ease.TargetValue = casualty;

            current_casualty_ease.OnEasing += (p) => TxtCasualty.text = $"{(int)(p * casualty)}";
            current_casualty_ease.OnFinish += () => TxtCasualty.text = $"{casualty}";

            // Counts linearly from 0 over casualty/6 seconds, clamped to 0.5 to 2, so 3 casualties
            // take 0.5 seconds and 9 take 1.5. The finish handler writes the exact number because
            // each eased step is truncated.
            current_casualty_ease.StartEasing(Mathf.Clamp(casualty / 6f, 0.5f, 2), LORVIRAEase.EaseType.linear, () => Time.unscaledDeltaTime);
        }
        /** PROPERTY CASUALTY OF HERO 结 (PYBOHEROCSLTY) **/
    }
}
