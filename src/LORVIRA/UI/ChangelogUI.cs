/*
 * Displays a changelog in a scrolling text area that grows while the pointer is over it. Entries
 * load asynchronously from a Changelog model into pendingEntries. A repeating Refresh, started on
 * enable, formats any pending entries into the shared StringBuilder and pushes the result to the
 * Text. LateUpdate eases the content height each frame toward a small or a full target, and in
 * full view it asks for more entries once the list is scrolled near its end, throttled by
 * nextRefreshTime. A language change resets the model and the builder, then reloads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Mivador;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace LORVIRA.UI
{
    [DisallowMultipleComponent]
    public class ChangelogUI : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        [SerializeField]
        private Text log;

        private Changelog model;
        private StringBuilder logBuilder;

        private List<ChangeEntry> pendingEntries;
        private float nextRefreshTime;   // To lazy-load

        [SerializeField]
        private RectTransform rect, content;

        public const string ContentClickEvent = "ChangelogContentClicked";

        void Start()
        {
            model = new Changelog();
            logBuilder = new StringBuilder();
            pendingEntries = new List<ChangeEntry>();

            RefreshLog();
            Share<MessageCenter>.shared.Register("WM_GAMESETTING_CHANGE_LANGUAGE_SETTINGS",
                OnLocaleChanged);
        }

        void OnEnable()
        {
            // CancelInvoke first stops any earlier schedule, so re-enabling never stacks a second
            // repeating Refresh; the first run comes after 0.2 s, then one runs every second.
            CancelInvoke();
            InvokeRepeating("Refresh", 0.2f, 1.0f);
        }

        void Refresh()
        {
            // Once the object is inactive in the hierarchy, the repetition cancels itself; the
            // next OnEnable restarts it.
            if (!gameObject.activeInHierarchy) {
                CancelInvoke();
                return;
            }

            var eventSystem = EventSystem.current;
            // Gives the changelog focus only when nothing else is selected, so it never takes
            // selection from another control.
            if (eventSystem.currentSelectedGameObject == null && !eventSystem.alreadySelecting)
                eventSystem.SetSelectedGameObject(gameObject);

            if (pendingEntries.Count > 0) {
                // The builder is not cleared here, so each batch is appended after the earlier
                // text and the whole log is reassigned.
                Format(logBuilder, pendingEntries);
                log.text = logBuilder.ToString();
                targetContentHeight = log.preferredHeight;
                if (fullView)
                    Height = targetContentHeight;

                pendingEntries.Clear();
            }
        }

        void LateUpdate()
        {
            AdjustSize();

            if (!fullView)
                return;

            var pos = content.anchoredPosition;
            // Adds the gap between the viewport height and the text's preferred height. For
            // example, with a 300-unit view and 1000 units of text, the check below passes once
            // the anchored y exceeds 710; text shorter than the view passes at once.
            pos.y += (rect.sizeDelta.y - log.preferredHeight);
            // IsLoading and the 3-second stamp in nextRefreshTime keep this per-frame check from
            // starting loads that overlap.
            if (!model.IsLoading && nextRefreshTime < Time.time && pos.y > 10)
                RefreshLog();
        }

        void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister("WM_GAMESETTING_CHANGE_LANGUAGE_SETTINGS",
                OnLocaleChanged);
        }

        private async void RefreshLog()
        {
            // The time is stamped before the await, so the throttle starts even while the load is
            // still pending.
            nextRefreshTime = Time.time + 3.0f;
            var list = await model.LoadAsync();
            // Results are only queued here; Refresh formats them on its next tick.
            pendingEntries.AddRange(list);
        }

        private void Format(StringBuilder builder, IEnumerable<ChangeEntry> entries)
        {
            var style = new GUIStyle {
                font = log.font,
                fontSize = log.fontSize,
                fontStyle = log.fontStyle
            };
            foreach (var entry in entries) {
                builder.AppendLine($"<color=yellow><i>{entry.Date}</i></color>");
                // The wrap is measured with a GUIStyle that copies the Text's font, size and
                // style.
                builder.AppendLine(Utility.WrapText(entry.Content, style, Width));
                builder.AppendLine();
            }
        }

        private void OnLocaleChanged(object w, object l)
        {
            // Resetting the model and clearing the builder drop the old-language text; log.text is
            // replaced when the next batch reaches Refresh.
            model.Reset();
            logBuilder.Clear();
            RefreshLog();
        }

        public void OnContentClicked()
        {
            Share<MessageCenter>.shared.SendMessage(ContentClickEvent, null, null);
        }

        private float Width
        {
            get
            {
                // Sums the two sizeDelta widths; for example, 400 and -20 give a wrap width of
                // 380.
                return rect.sizeDelta.x + log.rectTransform.sizeDelta.x;
            }
        }

        private float Height
        {
            get
            {
                return content.sizeDelta.y;
            }

            set
            {
                var size = content.sizeDelta;
                size.y = value;
                content.sizeDelta = size;
            }
        }

        private bool fullView;
        private float targetContentHeight;
        /// <summary>
        /// Collapsed height, used whenever the pointer is not over the changelog.
        /// </summary>
        private float smallContentHeight = 300.0f;
        private void AdjustSize()
        {
            var target = fullView ? targetContentHeight : smallContentHeight;
            // Each frame closes a deltaTime*5 share of the remaining gap, an exponential ease; at
            // 60 fps that is about 8% per frame.
            Height = Mathf.Lerp(Height, target, Time.deltaTime * 5.0f);
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            fullView = true;
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            fullView = false;
        }
    }
}
