/*
 * Shows a room chat panel and a fading preview of recent lines, and sends and receives chat and
 * ban events over Photon. Submitted text is run as an admin command (master client only), replaced
 * by a ban warning, or word-filtered, shown locally and broadcast. Incoming events arrive through
 * OnEvent and are dropped for banned senders or for team-only lines from another team. While the
 * toggle is on, the full history shows and Escape or a click outside closes it; while off, new
 * lines are queued as previews that fade out. TeamIndex must be set before Start, which uses it to
 * pick and lock the team filter.
 */
using System;
using System.Linq;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using Convert = System.Convert;
using Photon.Pun;
using Photon.Realtime;
using ExitGames.Client.Photon;
using Mivador;
using Mivador.Unit;
using ProtoBuf;

namespace LORVIRA.Network
{
    public class Chat : MonoBehaviour, IOnEventCallback
    {
        [SerializeField]
        float previewDuration = 5f;
        [SerializeField]
        float fadeDuration = 2f;
        [SerializeField]
        InputField input = default;
        [SerializeField]
        Text display = default;
        [SerializeField]
        Text preview = default;
        [SerializeField]
        CanvasGroup previewGroup = default;
        [SerializeField]
        Toggle toggle = default;
        [SerializeField]
        Color teamColor = Color.gray;
        [SerializeField]
        Dropdown teamFilter = default;
        [SerializeField]
        Dropdown suggestion = default;
        [SerializeField]
        string[] optionKeys = default;

        /// <summary>
        /// -1 means no team; team-only filtering and the filter prefix apply only for values of 0
        /// or above.
        /// </summary>
        public int TeamIndex { get; set; } = -1;
        /// <summary>
        /// A hex RGBA string used as the sender colour on outgoing lines; while empty, the Message
        /// default is kept.
        /// </summary>
        public string HtmlColor { get; set; }
        int filterIndex;
        /// <summary>
        /// Child counts of the two dropdowns cached in Awake; a child at that index later is taken
        /// as the dropdown's open list.
        /// </summary>
        int filterChildCount;
        int suggestionChildCount;
        ScrollRect displayRect;
        RectTransform container;

        /// <summary>
        /// Reused every frame to collect the rectangles that count as inside the chat.
        /// </summary>
        readonly List<RectTransform> containerList = new List<RectTransform>();
        /// <summary>
        /// Every displayed line since creation; display.text is rebuilt from it on each new line.
        /// </summary>
        readonly StringBuilder history = new StringBuilder();
        readonly StringBuilder builder = new StringBuilder();
        /// <summary>
        /// Oldest first. All entries get the same duration, so deadlines rise from front to back,
        /// which UpdatePreview relies on.
        /// </summary>
        readonly Queue<PreviewMessage> previewQ = new Queue<PreviewMessage>();

        /// <summary>
        /// Public so Ban raises its event with the same code that OnEvent routes to Ban.HandleBan.
        /// </summary>
        public const byte CodeBan = 198;
        const byte CodeChat = 199;

        [ProtoContract]
        class Message
        {
            [ProtoMember(1)]
            public string Sender;
            [ProtoMember(2)]
            public string Content;
            /// <summary>
            /// Opaque white as eight hex digits, used when the sender has no custom colour.
            /// </summary>
            [ProtoMember(3)]
            public string Color = "ffffffff";
            [ProtoMember(4)]
            public int Team;
            /// <summary>
            /// The sender's filter option: 0 reaches everyone, any other value only readers whose
            /// TeamIndex equals Team.
            /// </summary>
            [ProtoMember(5)]
            public int TeamFilter;

            public string Format(string prefix)
            {
                // Lines without a sender, such as admin results and ban warnings, are appended
                // with no name tag.
                if (!string.IsNullOrEmpty(Sender))
                {
                    return prefix + $"<color=#{Color}>{Sender}</color>: {Content}";
                }
                else
                {
                    return prefix + Content;
                }
            }
        }
        class PreviewMessage
        {
            public float Deadline;
            readonly string message;
            Color color = Color.white;

            public PreviewMessage(string msg, float duration)
            {
                message = msg;
                Deadline = Time.time + duration;
            }
            public void UpdateColor(float fadeDuration)
            {
                // Stays fully opaque until the last fadeDuration seconds: with Deadline 10 and
                // fadeDuration 2, Time.time 7 gives 1.5, clamped to 1, and Time.time 9 gives 0.5.
                var alpha = (Deadline - Time.time) / fadeDuration;
                color.a = Mathf.Clamp01(alpha);
            }
            public override string ToString()
            {
                var html = ColorUtility.ToHtmlStringRGBA(color);
                // Inner color tags override the outer one, so each of them gets the same alpha.
                var msg = FadeColor(message, color.a);
                return $"<color=#{html}>{msg}</color>";
            }
            string FadeColor(string message, float alpha)
            {
                // find color tag.
                var colorPattern = @"<color=#[0-9a-fA-F]+>";
                return Regex.Replace(message, colorPattern, (m) =>
                {
                    var idx = m.Value.IndexOf('#');
                    // Drops the closing '>': for <color=#ff0000ff>, 17 characters with '#' at
                    // index 7, the length is 9 and the substring is #ff0000ff.
                    var fragmentLen = m.Length - idx - 1;
                    if (ColorUtility.TryParseHtmlString(m.Value.Substring(idx, fragmentLen), out Color c))
                    {
                        c.a = alpha;
                        var hex = ColorUtility.ToHtmlStringRGBA(c);
                        return $"<color=#{hex}>";
                    }
                    // A tag that fails to parse is kept unchanged.
                    return m.Value;
                });
            }
        }

        void Awake()
        {
            input.onSubmit.AddListener(OnSubmit);
            input.onValueChanged.AddListener(OnInputChanged);
            suggestion.onValueChanged.AddListener(OnSuggestionSelected);

            // Taken before any list is shown, giving the baseline that Update and OnInputChanged
            // compare against.
            suggestionChildCount = suggestion.transform.childCount;
            container = GetComponent<RectTransform>();
            filterChildCount = teamFilter.transform.childCount;
            displayRect = display.GetComponentInParent<ScrollRect>();

            // Relabels the first optionKeys.Length filter options, so the dropdown needs at least
            // that many options.
            for (var i = 0; i < optionKeys.Length; i++)
            {
                var keyText = optionKeys[i];
                teamFilter.options[i].text = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", keyText);
            }

            // Registers for Photon events so OnEvent receives the chat and ban codes; undone in
            // OnDestroy.
            PhotonNetwork.AddCallbackTarget(this);
            SceneManager.activeSceneChanged += OnActiveSceneChanged;
        }
        void Start()
        {
            // In team games the filter starts at option 1, so lines default to team-only; without
            // a team it stays 0 and the dropdown is locked.
            if (TeamIndex >= 0)
            {
                filterIndex = 1;
                teamFilter.SetValueWithoutNotify(filterIndex);
            }

            teamFilter.interactable = (TeamIndex >= 0);
        }
        void Update()
        {
            if (toggle.isOn)
            {
                // The chat rect plus any open filter or suggestion list count as inside, so
                // picking from a list does not close the chat.
                containerList.Clear();
                containerList.Add(container);
                if (teamFilter.transform.childCount > filterChildCount)
                {
                    var go = teamFilter.transform.GetChild(filterChildCount).gameObject;
                    containerList.Add(go.GetComponent<RectTransform>());
                }
                if (suggestion.transform.childCount > suggestionChildCount)
                {
                    var go = suggestion.transform.GetChild(suggestionChildCount).gameObject;
                    containerList.Add(go.GetComponent<RectTransform>());
                }

                var clickOutside = GameUtility.ClickOutsideUI(containerList.ToArray());
                if (Input.GetKeyDown(KeyCode.Escape) || clickOutside)
                {
                    toggle.isOn = false;
                }
            }
            else
            {
                // Return opens the chat; on empty text OnSubmit resets the input axes so the same
                // press does not reopen it here.
                if (Input.GetKeyDown(KeyCode.Return))
                {
                    toggle.isOn = true;
                }

                foreach (var msg in previewQ)
                    msg.UpdateColor(fadeDuration);

                // Only the front is checked, since it holds the earliest deadline.
                if (previewQ.TryPeek(out var first) && first.Deadline < Time.time)
                    UpdatePreview();

                // Rebuilt every frame because each entry's alpha changes every frame.
                RefreshPreview();
            }

            // Disable input field after enter logic.
            if (teamFilter.transform.childCount == filterChildCount &&
                EventSystem.current.currentSelectedGameObject == teamFilter.gameObject)
            {
                // When the filter list has closed while the filter still held focus, focus goes
                // back to the text field.
                EventSystem.current.SetSelectedGameObject(input.gameObject);
            }
            else if (teamFilter.transform.childCount > filterChildCount)
            {
                // While the filter list is open the filter keeps the selection, so keys go to the
                // list.
                teamFilter.Select();
            }
        }
        void OnDestroy()
        {
            // Ban state is static and only fed through this component's OnEvent, so it is cleared
            // together with the chat.
            Ban.Clear();
            PhotonNetwork.RemoveCallbackTarget(this);
            SceneManager.activeSceneChanged -= OnActiveSceneChanged;
        }
        void OnActiveSceneChanged(Scene cur, Scene next)
        {
            // Carries the chat's parent into the next scene; unsubscribing right after limits this
            // to the first scene change.
            SceneManager.MoveGameObjectToScene(transform.parent.gameObject, next);
            SceneManager.activeSceneChanged -= OnActiveSceneChanged;
        }

        #region Input & Suggestion
        void OnInputChanged(string str)
        {
            // Only text that Admin.TryCheck accepts as a command gets suggestions; other text
            // leaves the list as it is.
            if (Admin.TryCheck(str, out var cmd))
            {
                var options = cmd.GetSuggestions();
                if (options.Any())
                {
                    suggestion.ClearOptions();
                    // A blank option at index 0 is selected, so picking any real suggestion
                    // changes the value and fires onValueChanged.
                    var opts = new List<string> { string.Empty };
                    opts.AddRange(options);
                    suggestion.AddOptions(opts);
                    suggestion.SetValueWithoutNotify(0);
                    suggestion.Show();
                    HideEmptySuggestion();
                }
                else if (suggestion.transform.childCount > suggestionChildCount)
                {
                    // No suggestions are left but the list is still open, so it is closed and
                    // focus returns to the input.
                    suggestion.Hide();

                    EventSystem.current.SetSelectedGameObject(input.gameObject);
                    StartCoroutine(CoMoveCaretEnd());
                }
            }
        }
        IEnumerator CoMoveCaretEnd()
        {
            // Waits a frame so the input field has applied its new selection, then collapses the
            // selection onto the focus end.
            yield return null;
            input.caretPosition = input.selectionFocusPosition;
        }
        void HideEmptySuggestion()
        {
            var count = suggestion.transform.childCount;
            // The last child is taken as the list created by Show; if it is inactive, there is
            // nothing to adjust.
            var last = suggestion.transform.GetChild(count - 1);
            if (!last.gameObject.activeSelf)
                return;

            // Workaround for dropdown bug: https://forum.unity.com/threads/display-items-in-selectable-size.689715
            var scrollRect = last.GetComponent<ScrollRect>();
            if (scrollRect)
            {
                count = scrollRect.content.childCount;
                if (count > 1)
                {
                    // Child 0 of the content is taken as the item template, so child 1 is the
                    // blank option's row; its height is set to 0 to hide it.
                    var item = scrollRect.content.GetChild(1).GetComponent<RectTransform>();
                    var size = item.sizeDelta;
                    size.y = 0;
                    item.sizeDelta = size;
                }
            }
        }
        void OnSuggestionSelected(int idx)
        {
            // Appends with a space and without notify, so the new text does not trigger another
            // round of suggestions.
            input.SetTextWithoutNotify(input.text + " " + suggestion.options[idx].text);
            EventSystem.current.SetSelectedGameObject(input.gameObject);
        }

        void OnSubmit(string msg)
        {
            // Blank input closes the chat; ResetInputAxes stops the Return press that submitted it
            // from reopening the chat in Update.
            if (string.IsNullOrWhiteSpace(msg))
            {
                toggle.isOn = false;
                Input.ResetInputAxes();
                return;
            }

            var isNetwork = false;
            var sendMsg = new Message
            {
                Team = TeamIndex,
                TeamFilter = filterIndex,
            };
            // Admin commands run only on the master client; their result is shown locally and
            // never sent.
            if (PhotonNetwork.IsMasterClient && Admin.TryExec(msg, out var execResult))
            {
                sendMsg.Color = "yellow";
                sendMsg.Content = execResult;
            }
            else if (Ban.IsPlayerBannnd(PhotonNetwork.NickName))
            {
                // A banned player sees the warning locally and sends nothing.
                sendMsg.Color = "red";
                sendMsg.Content = Ban.GetBannedWarning();
            }
            else
            {
                isNetwork = true;
                if (!string.IsNullOrEmpty(HtmlColor)) sendMsg.Color = HtmlColor;
                sendMsg.Sender = PhotonNetwork.NickName;
                // Filtered before both local display and sending, so every reader sees the same
                // text.
                sendMsg.Content = WordFilter.ReplaceStr(msg, "*");
            }

            // Shown locally first because RaiseEventOptions.Default sends only to other players,
            // so the sender never receives its own line back.
            Display(sendMsg);

            if (isNetwork)
            {
                using (var ms = new MemoryStream())
                {
                    Serializer.Serialize(ms, sendMsg);
                    var customData = Convert.ToBase64String(ms.ToArray());
                    PhotonNetwork.RaiseEvent(CodeChat, customData, RaiseEventOptions.Default, SendOptions.SendReliable);
                }
            }

            input.text = string.Empty;
            // Deselecting before reselecting makes the input field take focus again for the next
            // line.
            EventSystem.current.SetSelectedGameObject(null);
            EventSystem.current.SetSelectedGameObject(input.gameObject);
        }
        void Display(Message msg)
        {
            var teamPrefix = string.Empty;
            if (TeamIndex >= 0)
            {
                // The prefix is added only for a reader with a team. Filter 0 shows in white and
                // other filters in teamColor, for example a team-only line starts with its
                // localized label in teamColor.
                var keyText = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", optionKeys[msg.TeamFilter]);
                var col = msg.TeamFilter > 0 ? teamColor : Color.white;
                teamPrefix = $"<color=#{ColorUtility.ToHtmlStringRGBA(col)}>[{keyText}] </color>";
            }
            var text = msg.Format(teamPrefix);
            history.AppendLine(text);
            display.text = history.ToString();

            // While the chat is closed, the line also goes into the preview queue with its own
            // deadline.
            if (!toggle.isOn)
            {
                var entry = new PreviewMessage(text, previewDuration);
                previewQ.Enqueue(entry);
                UpdatePreview();
            }

            StartCoroutine(CoShowLastest());
        }
        IEnumerator CoShowLastest()
        {
            // Waits a frame for the text layout to grow before scrolling to the bottom.
            yield return null;
            displayRect.verticalNormalizedPosition = 0;
        }
        void UpdatePreview()
        {
            // Look forward.
            while (true)
            {
                // Dequeues expired entries from the front and stops at the first live one, because
                // later entries have later deadlines.
                if (previewQ.TryPeek(out var msg) &&
                    msg.Deadline < Time.time)
                {
                    previewQ.Dequeue();
                    continue;
                }
                break;
            }
        }
        void RefreshPreview()
        {
            builder.Clear();
            foreach (var entry in previewQ)
                builder.AppendLine(entry.ToString());
            preview.text = builder.ToString();
        }
        void HandleChat(EventData ev)
        {
            if (!(ev.CustomData is string base64))
                return;

            using (var ms = new MemoryStream(Convert.FromBase64String(base64)))
            {
                var message = Serializer.Deserialize<Message>(ms);
                // Lines from banned senders are dropped; bans are keyed by nickname.
                if (Ban.IsPlayerBannnd(message.Sender))
                    return;
                // Team-only lines reach only the same team: Team 1 with TeamFilter 1 is dropped by
                // a reader whose TeamIndex is 0 or -1.
                if (message.TeamFilter != 0 &&
                    message.Team != TeamIndex)
                    return;

                Display(message);
            }
        }
        #endregion Input & Suggestion

        #region IOnEventCallback
        public void OnEvent(EventData ev)
        {
            // Ban has no Photon callback of its own, so ban events are only applied while a Chat
            // exists.
            switch (ev.Code)
            {
                case CodeBan: Ban.HandleBan(ev); break;
                case CodeChat: HandleChat(ev); break;
            }
        }
        #endregion IOnEventCallback

        #region UI Event
        public void FocusInput(bool focus)
        {
            if (focus)
            {
                var ctrl = PlatformSpecificController.current;
                // If the camera controller refuses the chat state, the toggle is set back off
                // without firing its event, and _ToggleVisualize is sent with false to the other
                // components on this object.
                if (ctrl && !ctrl.StartCameraState(PlatformSpecificController.CameraControllerState.Chat))
                {
                    toggle.SetIsOnWithoutNotify(false);
                    SendMessage("_ToggleVisualize", false);

                    // Return if camera can not check in.
                    return;
                }
                EventSystem.current.SetSelectedGameObject(input.gameObject);
            }
            else
            {
                if (PlatformSpecificController.current)
                {
                    PlatformSpecificController.current.ExitCameraState(PlatformSpecificController.CameraControllerState.Chat);
                }
                EventSystem.current.SetSelectedGameObject(null);
            }

            // The toggle is locked for a second, and the preview fades out while typing and back
            // in when the chat closes.
            TempDisableToggle();
            TogglePreview(!focus);
        }
        public void FilterMessage(int index)
        {
            // Called by the filter dropdown; the index is sent with each outgoing line as
            // TeamFilter.
            filterIndex = index;
        }
        #endregion

        void TempDisableToggle()
        {
            toggle.interactable = false;
            // LeanTween.value serves only as a one-second timer here.
            LeanTween.value(0, 1, 1.0f).setOnComplete(() =>
            {
                toggle.interactable = true;
            });
        }
        void TogglePreview(bool show)
        {
            var begin = previewGroup.alpha;
            int alpha = show ? 1 : 0;
            // Fades over 0.2 seconds. When hiding, queued previews are discarded, since the open
            // chat shows the full history, and alpha is set exactly at the end.
            LeanTween.value(begin, alpha, 0.2f).setOnUpdate(val => previewGroup.alpha = val).setOnComplete(() =>
            {
                if (!show)
                {
                    builder.Clear();
                    previewQ.Clear();
                    preview.text = string.Empty;
                }
                previewGroup.alpha = alpha;
            });
        }
    }
}
