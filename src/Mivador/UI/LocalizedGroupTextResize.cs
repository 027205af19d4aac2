/*
 * Keeps a group of best-fit UI Text components at one shared size after a language change.
 * ResizeDetection runs on enable and on the language-change message, and it starts
 * CoTextGroupResize on the shared CoroutineUtil. The coroutine exits early when the list is empty.
 * It also exits when the language suffix matches the one recorded at the last full pass and no
 * text has a min size above its max size. Otherwise it reopens each best-fit text's max size to
 * its font size and waits for end of frame. It then finds the smallest size best fit chose among
 * active texts and caps every best-fit text's max size just above that. Awake registers the
 * component with the MessageCenter and OnDestroy unregisters it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class LocalizedGroupTextResize : MonoBehaviour
    {
       
        public List<Text> ResizeTexts = new List<Text>();

        /// <summary>
        /// Language suffix saved when the last full pass finished. Comparing it with
        /// LocalizeUtil.Suffix skips passes that would change nothing.
        /// </summary>
        private string rec_language_code = "";

        [OnMessage("WM_GAMESETTING_CHANGE_LANGUAGE_SETTINGS")]
        public void ResizeDetection(object w = null, object l = null)
        {
            // Both parameters are ignored and default to null, so OnEnable can call this with no
            // arguments.
            Singleton<CoroutineUtil>.shared.StartCoroutine(CoTextGroupResize(), EnumLifeTime.LIFETIME_SCENE);
        }

        IEnumerator CoTextGroupResize()
        {
            if (ResizeTexts.Count > 0)
            {
                if (rec_language_code == LocalizeUtil.Suffix)
                {
                    bool _containSpecialSize = false;
                    for (int i = 0; i < ResizeTexts.Count; i++)
                    {
                        if (ResizeTexts[i] != null && ResizeTexts[i].resizeTextMinSize > ResizeTexts[i].resizeTextMaxSize)
                        {
                            _containSpecialSize = true;
                        }
                    }

                    if (!_containSpecialSize)
                    {
                        yield break;
                    }
                }
            }
            else
            {
                yield break;    
            }

            // Despite its name, the first loop fills this with the largest fontSize among best-fit
            // texts. That value is only a fallback for when no best-fit text is active.
            int min_text_size = 0;
            for (int i = 0; i < ResizeTexts.Count; i++)
            {
                if (ResizeTexts[i] != null && ResizeTexts[i].resizeTextForBestFit)
                {
                    // Resetting the max to the full font size lets best fit grow again before
                    // measuring, so a cap left from a longer language does not shrink the new
                    // text.
                    ResizeTexts[i].resizeTextMaxSize = ResizeTexts[i].fontSize;
                    if (min_text_size < ResizeTexts[i].fontSize)
                    {
                        min_text_size = ResizeTexts[i].fontSize;
                    }
                }
            }
            // Waiting until end of frame lets text generation run with the reopened max sizes, so
            // fontSizeUsedForBestFit reflects them.
            yield return new WaitForEndOfFrame();
            for (int i = 0; i < ResizeTexts.Count; i++)
            {
                if (ResizeTexts[i] != null && ResizeTexts[i].gameObject.activeInHierarchy && ResizeTexts[i].resizeTextForBestFit)
                {
                    // Seeds the minimum from the first active best-fit text, and the next loop
                    // lowers it. For example, font sizes 30 and 24 that fit at 22 and 18 give a
                    // minimum of 18.
                    min_text_size = ResizeTexts[i].cachedTextGenerator.fontSizeUsedForBestFit;
                    break; 
                }
            }
            for (int i = 0; i < ResizeTexts.Count; i++)
            {
                if (ResizeTexts[i] == null || !ResizeTexts[i].gameObject.activeInHierarchy)
                {
                    continue;
                }
                if (ResizeTexts[i].resizeTextForBestFit && min_text_size > ResizeTexts[i].cachedTextGenerator.fontSizeUsedForBestFit)
                {
                    min_text_size = ResizeTexts[i].cachedTextGenerator.fontSizeUsedForBestFit;
                }
            }
            for (int i = 0; i < ResizeTexts.Count; i++)
            {
                if (ResizeTexts[i] != null && ResizeTexts[i].resizeTextForBestFit)
                {
                    // Continuing that example gives min(19, 30) and min(19, 24), so both max sizes
                    // become 19. A text never gets a cap above its own font size.
                    ResizeTexts[i].resizeTextMaxSize = Mathf.Min(min_text_size + 1, ResizeTexts[i].fontSize);
                }
            }
            // Recorded only after a full pass, so an early exit leaves the previous suffix in
            // place.
            rec_language_code = LocalizeUtil.Suffix;
        }

        void Awake()
        {
            // Awake runs before OnEnable, so the component is registered before its first resize.
            // The OnMessage attribute on ResizeDetection names the message it answers.
            Share<MessageCenter>.shared.Register(this, true);
            
        }

        void OnEnable()
        {
            ResizeDetection();
        }

        void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);
        }
    }
}
