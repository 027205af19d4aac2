/*
 * Displays one attribute as a before/after comparison, either as text (before, after and signed
 * difference) or as a row of partly filled icons. The int, float and bool Update overloads first
 * switch the visible container if UseCountIndicator has changed, then fill the chosen form.
 * HandleCompareFormat is called afterwards to colour or animate the result, and ClearCompareFormat
 * undoes that styling. Icon mode spawns images under three roots and tracks them in lists. When
 * the larger value would need more than MaxIndicatorCount icons, it falls back to a single icon
 * plus a spawned "xN" label.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

namespace Mivador.UI
{

    public class UI_AttributeCompareUnit : MonoBehaviour
    {
        [Header("是否使用图标显示该属性")]
        public bool UseCountIndicator;
        /// <summary>
        /// Mode last applied by SwitchMode. The Update methods compare it with UseCountIndicator so
        /// the containers are toggled only when the flag has changed.
        /// </summary>
        protected bool _last_use_count_indicator;
        [Header("图标数量上限")]
        public int MaxIndicatorCount = 5;
        [Header("所用图标")]
        public Sprite EmptySprite;
        public Sprite FillingSprite;
        [Header("图标颜色")]
        public Color IconColor_Lower;
        public Color IconColor_Same;
        public Color IconColor_Higher;
        [Header("图标变色动画时长")]
        public float IndicatorAnimationTime = 1f;
        [Header("单个图标对应值")]
        public float SingleIndicatorValue;
        [Header("可、否所对应的文字本地化Key值")]
        public string TextKey_True;
        public string TextKey_False;
        protected const string LocalizeTable = "UI_Element";
        [Header("共通组件")]
        public Text AttributeNameText;
        public RectTransform TextContainer;
        public RectTransform IconContainer;

        [Header("图标显示组件")]
        public Image Image_Empty;
        public Image Image_Fill;
        public Image Image_Compare;
        public RectTransform IndicatorEmptyRoot;
        public RectTransform IndicatorFillBackRoot;
        public RectTransform IndicatorFillFrontRoot;
        /// <summary>
        /// Images spawned by UpdateCountIndicator under the empty, back-fill and front-fill roots.
        /// The pulse animation recolours only back_image_list.
        /// </summary>
        protected List<Image> empty_image_list = new List<Image>();
        protected List<Image> back_image_list = new List<Image> ();
        protected List<Image> front_image_list = new List<Image> ();

        [Header("超量文字显示组件")]
        public Text IndicatorText;
        /// <summary>
        /// Count label, spawned only in overflow mode. HandleCompareFormat checks it for null to
        /// tell the two icon layouts apart.
        /// </summary>
        protected Text spawn_indicator_text;

        [Header("文字显示组件")]
        public Text Text_Before;
        public Text Text_After;
        public Text Text_Compare;
        public Color TextColor_Lower;
        public Color TextColor_Same;
        public Color TextColor_Higher;

        public enum CompareResult
        {
            Lower,
            Same,
            Higher
        }
        protected IEnumerator current_indicator_animation;

        /// <summary>
        /// Destroys every child under the three roots, which also removes any compare arrow spawned
        /// into IndicatorEmptyRoot, then empties the lists. Unity's Destroy takes effect at the end
        /// of the frame, so looping by index over the original childCount still reaches each child.
        /// </summary>
        protected void ClearCountIndicator()
        {
            int empty_count = IndicatorEmptyRoot.childCount;
            int fill_count_back = IndicatorFillBackRoot.childCount;
            int fill_count_front = IndicatorFillFrontRoot.childCount;
            for (int i = 0; i < empty_count; i++)
            {
                Destroy(IndicatorEmptyRoot.GetChild(i).gameObject);
            }
            for (int i = 0; i < fill_count_back; i++)
            {
                Destroy(IndicatorFillBackRoot.GetChild(i).gameObject);
            }
            for (int i = 0; i < fill_count_front; i++)
            {
                Destroy(IndicatorFillFrontRoot.GetChild(i).gameObject);
            }
            empty_image_list.Clear();
            front_image_list.Clear();
            back_image_list.Clear();
            if (spawn_indicator_text != null)
            {
                Destroy(spawn_indicator_text.gameObject);
                spawn_indicator_text = null;
            }
        }

        /// <summary>
        /// The larger of before and after sets the number of empty slots and back fills, and the
        /// smaller sets the front fills. The last icon of each group is partly filled by the
        /// fractional part. Example with SingleIndicatorValue 5, before 7, after 12: min is 1.4 and
        /// max is 2.4, with ceilings 2 and 3. That gives three empty and three back icons, the last
        /// at fillAmount 0.4, and two front icons, the last also at 0.4. compare is used only in
        /// overflow mode.
        /// </summary>
        protected void UpdateCountIndicator(float before, float after, float compare)
        {
            ClearCountIndicator();
            float min = before > after ? after / SingleIndicatorValue : before / SingleIndicatorValue;
            float max = before > after ? before / SingleIndicatorValue : after / SingleIndicatorValue;
            int min_ceiled_number = Mathf.CeilToInt(min);
            int max_ceiled_number = Mathf.CeilToInt(max);

            if (max_ceiled_number <= MaxIndicatorCount)
            {
                for (int i = 0; i < max_ceiled_number; i++)
                {
                    Image empty = Instantiate(Image_Empty, IndicatorEmptyRoot);
                    empty.gameObject.SetActive(true);
                    empty_image_list.Add(empty);

                    Image fill = Instantiate(Image_Fill, IndicatorFillBackRoot);
                    fill.color = IconColor_Same;
                    fill.gameObject.SetActive(true);
                    back_image_list.Add(fill);
                }
                // When both values are zero or below, no icons are created, so the partial fill is
                // skipped.
                if (max_ceiled_number > 0)
                    back_image_list[max_ceiled_number - 1].fillAmount = 1 - (max_ceiled_number - max);

                for (int i = 0; i < min_ceiled_number; i++)
                {
                    Image fill = Instantiate(Image_Fill, IndicatorFillFrontRoot);
                    fill.color = IconColor_Same;
                    fill.gameObject.SetActive(true);
                    front_image_list.Add(fill);
                }
                if (min_ceiled_number > 0)
                    front_image_list[min_ceiled_number - 1].fillAmount = 1 - (min_ceiled_number - min);
            }
            else
            {
                // text mode
                Image empty = Instantiate(Image_Empty, IndicatorEmptyRoot);
                empty.gameObject.SetActive(true);
                empty_image_list.Add(empty);

                Image fill = Instantiate(Image_Fill, IndicatorFillBackRoot);
                fill.color = IconColor_Same;
                fill.gameObject.SetActive(true);
                back_image_list.Add(fill);

                // The texts are written before the label is spawned because the label copies
                // Text_Before. Example: before 30, after 35, compare 5, with SingleIndicatorValue
                // 5 and MaxIndicatorCount 5. The ceiling is 7, so this branch runs and sets the
                // texts to 6, 7 and +1, and the label reads x6.
                UpdateAttributeUnitDataText(
                    (before / SingleIndicatorValue).ToString(),
                    (after / SingleIndicatorValue).ToString(),
                    (compare > 0 ? "+" : "") + (compare / SingleIndicatorValue).ToString());

                spawn_indicator_text = Instantiate(IndicatorText, IndicatorFillBackRoot);
                spawn_indicator_text.gameObject.SetActive(true);
                spawn_indicator_text.text = "x" + Text_Before.text;
            }
        }

        /// <summary>
        /// For Higher and Lower this runs forever. Each cycle lerps every back icon from
        /// IconColor_Same to the target colour over IndicatorAnimationTime, lerps it back, then
        /// waits one more frame. Time.unscaledDeltaTime keeps it running while timeScale is 0. For
        /// Same it ends at once. It stops only through ClearCompareFormat or StopAllCoroutines in
        /// OnDisable.
        /// </summary>
        protected IEnumerator Co_IndicatorAnimation(CompareResult result)
        {
            switch (result)
            {
                case CompareResult.Higher:
                    while (true)
                    {
                        float time_counter = 0;
                        while (time_counter < IndicatorAnimationTime)
                        {
                            for (int i = 0; i < back_image_list.Count; i++)
                            {
                                back_image_list[i].color = Color.Lerp(IconColor_Same, IconColor_Higher, time_counter / IndicatorAnimationTime);
                            }
                            time_counter += Time.unscaledDeltaTime;
                            yield return null;
                        }
                        time_counter = 0;
                        while (time_counter < IndicatorAnimationTime)
                        {
                            for (int i = 0; i < back_image_list.Count; i++)
                            {
                                back_image_list[i].color = Color.Lerp(IconColor_Higher, IconColor_Same, time_counter / IndicatorAnimationTime);
                            }
                            time_counter += Time.unscaledDeltaTime;
                            yield return null;
                        }
                        yield return null;
                    }
                case CompareResult.Lower:
                    while (true)
                    {
                        float time_counter = 0;
                        while (time_counter < IndicatorAnimationTime)
                        {
                            for (int i = 0; i < back_image_list.Count; i++)
                            {
                                back_image_list[i].color = Color.Lerp(IconColor_Same, IconColor_Lower, time_counter / IndicatorAnimationTime);
                            }
                            time_counter += Time.unscaledDeltaTime;
                            yield return null;
                        }
                        time_counter = 0;
                        while (time_counter < IndicatorAnimationTime)
                        {
                            for (int i = 0; i < back_image_list.Count; i++)
                            {
                                back_image_list[i].color = Color.Lerp(IconColor_Lower, IconColor_Same, time_counter / IndicatorAnimationTime);
                            }
                            time_counter += Time.unscaledDeltaTime;
                            yield return null;
                        }
                        yield return null;
                    }
                case CompareResult.Same:
                    break;
            }
        }

        /// <summary>
        /// Shows exactly one of the two containers and records the mode, so the Update overloads
        /// can skip this call next time.
        /// </summary>
        protected void SwitchMode(bool use_indicator)
        {
            if (use_indicator)
            {
                TextContainer.gameObject.SetActive(false);
                IconContainer.gameObject.SetActive(true);
            }
            else
            {
                IconContainer.gameObject.SetActive(false);
                TextContainer.gameObject.SetActive(true);
            }
            _last_use_count_indicator = use_indicator;
        }
        /* View Function*/

        public void UpdateAttributeUnitDataText(string before_text, string after_text = "", string compare_text = "")
        {
            Text_Before.text = before_text;
            Text_After.text = after_text;
            Text_Compare.text = compare_text;
        }

        /// <summary>
        /// Integer values go to the icon path as floats. In text mode a positive compare gets a
        /// leading plus, while zero and negative values are shown as they are: 3 gives "+3" and -2
        /// gives "-2".
        /// </summary>
        public void UpdateAttributeUnitData(int before, int after = 0, int compare = 0)
        {
            if (_last_use_count_indicator != UseCountIndicator)
            {
                SwitchMode(UseCountIndicator);
            }
            if (UseCountIndicator)
            {
                UpdateCountIndicator(before, after, compare);
            }
            else
            {
                UpdateAttributeUnitDataText(before.ToString(), after.ToString(), compare > 0 ? "+" + compare.ToString() : compare.ToString());
            }
        }

        public void UpdateAttributeUnitData(float before, float after = 0, float compare = 0, int digit_count = 1)
        {
            if (_last_use_count_indicator != UseCountIndicator)
            {
                SwitchMode(UseCountIndicator);
            }
            // With the default digit_count this is "f1", so 12.34 is shown as "12.3". It affects
            // only text mode.
            string digit_format = $"f{digit_count}";
            if (UseCountIndicator)
            {
                UpdateCountIndicator(before, after, compare);
            }
            else
            {
                UpdateAttributeUnitDataText(before.ToString(digit_format), after.ToString(digit_format), compare > 0 ? "+" + compare.ToString(digit_format) : compare.ToString(digit_format));
            }
        }

        /// <summary>
        /// In icon mode, true and false become 1 and 0 before the icon computation. In text mode,
        /// each flag is replaced by the localized true or false text.
        /// </summary>
        public void UpdateAttributeUnitData(bool before, bool after = true, bool compare = true)
        {
            if (_last_use_count_indicator != UseCountIndicator)
            {
                SwitchMode(UseCountIndicator);
            }
            if (UseCountIndicator)
            {
                UpdateCountIndicator(before ? 1 : 0, after ? 1 : 0, compare ? 1 : 0);
            }
            else
            {
                UpdateAttributeUnitDataText(
                    LocalizeUtil.GetLocalized(LocalizeTable, LocalizeUtil.Suffix, "KeyText", before ? TextKey_True : TextKey_False),
                    LocalizeUtil.GetLocalized(LocalizeTable, LocalizeUtil.Suffix, "KeyText", after ? TextKey_True : TextKey_False),
                    LocalizeUtil.GetLocalized(LocalizeTable, LocalizeUtil.Suffix, "KeyText", compare ? TextKey_True : TextKey_False)
                );
            }
        }

        /// <summary>
        /// Icon mode stops the pulse and puts the back icons back to the neutral colour. Text mode
        /// hides the after and compare texts.
        /// </summary>
        public void ClearCompareFormat()
        {
            if (UseCountIndicator)
            {
                if (current_indicator_animation != null)
                {
                    StopCoroutine(current_indicator_animation);
                    current_indicator_animation = null;
                }
                foreach (var back_image in back_image_list)
                {
                    back_image.color = IconColor_Same;
                }
            }
            else
            {
                Text_After.enabled = false;
                Text_Compare.enabled = false;
                Text_Compare.color = TextColor_Same;
            }
        }

        /// <summary>
        /// Must follow the matching Update call, because it reads Text_Before, Text_After and
        /// Text_Compare and checks spawn_indicator_text. In icon mode the earlier pulse is stopped
        /// first, so two animations never write to the same icons.
        /// </summary>
        public void HandleCompareFormat(CompareResult result_type)
        {
            if (UseCountIndicator)
            {
                ClearCompareFormat();
                switch (result_type)
                {
                    case CompareResult.Lower:
                        // In the normal icon layout this starts the pulse and adds a compare
                        // arrow, rotated 180 degrees for Lower and 0 for Higher. In the overflow
                        // layout it instead rewrites the label with after, before and the
                        // difference in a rich-text colour tag. With the 30/35 example and Higher,
                        // that gives x7(6 <color=#…>+1</color>).
                        if (spawn_indicator_text == null)
                        {
                            current_indicator_animation = Co_IndicatorAnimation(CompareResult.Lower);
                            StartCoroutine(current_indicator_animation);

                            Image compare_image = Instantiate(Image_Compare, IndicatorEmptyRoot);
                            compare_image.color = TextColor_Lower;
                            compare_image.rectTransform.rotation = Quaternion.Euler(0, 0, 180);
                            compare_image.gameObject.SetActive(true);
                        }
                        else
                        {
                            spawn_indicator_text.text = $"x{Text_After.text} ({Text_Before.text} <color=#{ColorUtility.ToHtmlStringRGBA(TextColor_Lower)}>{Text_Compare.text}</color>)";
                        }
                        break;
                    case CompareResult.Same:
                        if (spawn_indicator_text == null)
                        {
                            current_indicator_animation = Co_IndicatorAnimation(CompareResult.Same);
                            StartCoroutine(current_indicator_animation);
                        }
                        else
                        {
                            spawn_indicator_text.text = $"x{Text_After.text}";
                        }
                        break;
                    case CompareResult.Higher:
                        if (spawn_indicator_text == null)
                        {
                            current_indicator_animation = Co_IndicatorAnimation(CompareResult.Higher);
                            StartCoroutine(current_indicator_animation);

                            Image compare_image = Instantiate(Image_Compare, IndicatorEmptyRoot);
                            compare_image.color = TextColor_Higher;
                            compare_image.rectTransform.rotation = Quaternion.Euler(0, 0, 0);
                            compare_image.gameObject.SetActive(true);
                        }
                        else
                        {
                            spawn_indicator_text.text = $"x{Text_After.text}({Text_Before.text} <color=#{ColorUtility.ToHtmlStringRGBA(TextColor_Higher)}>{Text_Compare.text}</color>)";
                        }
                        break;
                }
            }
            else
            {
                // Text mode: Same shows only the after text, in the neutral colour. Lower and
                // Higher show both the after and compare texts, tinted the same.
                switch (result_type)
                {
                    case CompareResult.Lower:
                        Text_After.enabled = true;
                        Text_Compare.enabled = true;
                        Text_After.color = TextColor_Lower;
                        Text_Compare.color = TextColor_Lower;
                        break;
                    case CompareResult.Same:
                        Text_After.enabled = true;
                        Text_Compare.enabled = false;
                        Text_After.color = TextColor_Same;
                        break;
                    case CompareResult.Higher:
                        Text_After.enabled = true;
                        Text_Compare.enabled = true;
                        Text_After.color = TextColor_Higher;
                        Text_Compare.color = TextColor_Higher;
                        break;
                }
            }
        }

        /// <summary>
        /// Maps a signed difference to a result. Zero is Same. With is_positive true, a positive
        /// value is Higher; with is_positive false the mapping flips, so -3 gives Higher and 3
        /// gives Lower.
        /// </summary>
        public void HandleCompareFormat(int value, bool is_positive = true)
        {
            if (value == 0)
            {
                HandleCompareFormat(CompareResult.Same);
            }
            else if (is_positive)
            {
                if (value > 0)
                {
                    HandleCompareFormat(CompareResult.Higher);
                }
                else
                {
                    HandleCompareFormat(CompareResult.Lower);
                }
            }
            else
            {
                if (value > 0)
                {
                    HandleCompareFormat(CompareResult.Lower);
                }
                else
                {
                    HandleCompareFormat(CompareResult.Higher);
                }
            }
        }

        /// <summary>
        /// Float form of the same mapping. Only an exact 0 counts as Same, so 0.0001 already gives
        /// Higher.
        /// </summary>
        public void HandleCompareFormat(float value, bool is_positive = true)
        {
            if (value == 0)
            {
                HandleCompareFormat(CompareResult.Same);
            }
            else if (is_positive)
            {
                if (value > 0)
                {
                    HandleCompareFormat(CompareResult.Higher);
                }
                else
                {
                    HandleCompareFormat(CompareResult.Lower);
                }
            }
            else
            {
                if (value > 0)
                {
                    HandleCompareFormat(CompareResult.Lower);
                }
                else
                {
                    HandleCompareFormat(CompareResult.Higher);
                }
            }
        }

        /// <summary>
        /// Equal flags give Same. Otherwise the after flag decides, and is_positive false flips it:
        /// before false and after true gives Higher, or Lower when flipped.
        /// </summary>
        public void HandleCompareFormat(bool before, bool after, bool is_positive = true)
        {
            if (before == after) HandleCompareFormat(CompareResult.Same);
            else
            {
                if (is_positive)
                    HandleCompareFormat(after ? CompareResult.Higher : CompareResult.Lower);
                else
                    HandleCompareFormat(after ? CompareResult.Lower : CompareResult.Higher);
            }
        }

        /// <summary>
        /// Puts the configured sprites on the templates before any icon is cloned from them, and
        /// applies the starting mode so _last_use_count_indicator matches the flag from the start.
        /// </summary>
        private void Awake()
        {
            Image_Empty.sprite = EmptySprite;
            Image_Fill.sprite = FillingSprite;
            SwitchMode(UseCountIndicator);
        }

        /// <summary>
        /// Stops the looping pulse along with the object. Nothing restarts it on re-enable, so the
        /// icons keep whatever colour they had at that moment.
        /// </summary>
        private void OnDisable()
        {
            StopAllCoroutines();
        }
    }

}
