// Stand-in for Unity UI: InputField, holding its text (setting it validates by content type and
// fires onValueChanged), focus, caret and the player's typing, which ends with onSubmit and onEndEdit.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class InputField : Selectable, IPointerClickHandler
    {
        public enum ContentType { Standard, Alphanumeric, IntegerNumber, DecimalNumber, Password, Custom }

        public enum CharacterValidation { None, Integer, Decimal, Alphanumeric }

        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [Serializable] public class EndEditEvent : UnityEvent<string> { }
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }

        [SerializeField] private ContentType m_ContentType = ContentType.Standard;
        [SerializeField] private CharacterValidation m_CharacterValidation = CharacterValidation.None;
        [SerializeField] private char m_AsteriskChar = '*';
        [SerializeField] private string m_Text = string.Empty;
        [SerializeField] private SubmitEvent m_OnSubmit = new SubmitEvent();
        [SerializeField] private EndEditEvent m_OnEndEdit = new EndEditEvent();
        [SerializeField] private OnChangeEvent m_OnValueChanged = new OnChangeEvent();

        [NonSerialized] private bool m_AllowInput;
        [NonSerialized] private string m_OriginalText = "";
        [NonSerialized] private int m_CaretPosition;
        [NonSerialized] private int m_CaretSelectPosition;

        public string text
        {
            get { return m_Text; }
            set { SetText(value); }
        }

        public void SetTextWithoutNotify(string input)
        {
            SetText(input, false);
        }

        private void SetText(string value, bool sendCallback = true)
        {
            if (text == value)
                return;
            if (value == null)
                value = "";
            // Newlines and tabs are stripped here in every case, because the stub has no line
            // type; Unity strips them only from a single-line field.
            value = value.Replace("\0", string.Empty).Replace("\n", "").Replace("\t", "");
            if (m_CharacterValidation != CharacterValidation.None)
            {
                m_Text = "";
                foreach (char c in value)
                {
                    char ok = Validate(m_Text, m_Text.Length, c);
                    if (ok != 0)
                        m_Text += ok;
                }
            }
            else
            {
                m_Text = value;
            }
            if (m_CaretPosition > m_Text.Length)
                m_CaretPosition = m_CaretSelectPosition = m_Text.Length;
            if (sendCallback)
                m_OnValueChanged.Invoke(m_Text);
        }

        public ContentType contentType
        {
            get { return m_ContentType; }
            set
            {
                m_ContentType = value;
                switch (value)
                {
                    case ContentType.Alphanumeric: m_CharacterValidation = CharacterValidation.Alphanumeric; break;
                    case ContentType.IntegerNumber: m_CharacterValidation = CharacterValidation.Integer; break;
                    case ContentType.DecimalNumber: m_CharacterValidation = CharacterValidation.Decimal; break;
                    case ContentType.Custom: break;
                    default: m_CharacterValidation = CharacterValidation.None; break;
                }
            }
        }

        public CharacterValidation characterValidation
        {
            get { return m_CharacterValidation; }
            set { m_CharacterValidation = value; }
        }

        public char asteriskChar
        {
            get { return m_AsteriskChar; }
            set { m_AsteriskChar = value; }
        }

        public SubmitEvent onSubmit
        {
            get { return m_OnSubmit; }
            set { m_OnSubmit = value; }
        }

        public EndEditEvent onEndEdit
        {
            get { return m_OnEndEdit; }
            set { m_OnEndEdit = value; }
        }

        public OnChangeEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public bool isFocused { get { return m_AllowInput; } }

        public int caretPosition
        {
            get { return m_CaretSelectPosition; }
            set { m_CaretPosition = m_CaretSelectPosition = Mathf.Clamp(value, 0, m_Text.Length); }
        }

        public int selectionFocusPosition
        {
            get { return m_CaretSelectPosition; }
            set { m_CaretSelectPosition = Mathf.Clamp(value, 0, m_Text.Length); }
        }

        public void MoveTextEnd(bool shift)
        {
            m_CaretSelectPosition = m_Text.Length;
            if (!shift)
                m_CaretPosition = m_CaretSelectPosition;
        }

        /// <summary>Starts editing: the text is all selected, so typing replaces it.</summary>
        public void ActivateInputField()
        {
            // No text component or font is needed here, unlike Unity, which skips activation
            // without them.
            if (!IsActive() || !IsInteractable() || m_AllowInput)
                return;
            // Focus starts at once, so isFocused is true when this returns; Unity defers
            // activation to its next update.
            m_AllowInput = true;
            // Nothing here ever restores this text, since there is no Escape key to cancel; in
            // Unity, cancelling puts it back.
            m_OriginalText = m_Text;
            m_CaretPosition = 0;
            m_CaretSelectPosition = m_Text.Length;
            var eventSystem = EventSystem.current;
            if (eventSystem != null && eventSystem.currentSelectedGameObject != gameObject && !eventSystem.alreadySelecting)
                eventSystem.SetSelectedGameObject(gameObject);
        }

        public void DeactivateInputField()
        {
            if (!m_AllowInput)
                return;
            m_AllowInput = false;
            m_CaretPosition = m_CaretSelectPosition = 0;
            m_OnEndEdit.Invoke(m_Text);
        }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            ActivateInputField();
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            DeactivateInputField();
            base.OnDeselect(eventData);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
                return;
            ActivateInputField();
        }

        /// <summary>One character typed by the player: it replaces the selection if it passes validation.</summary>
        internal void TypeCharacter(char c)
        {
            if (!m_AllowInput)
                return;
            int start = Math.Min(m_CaretPosition, m_CaretSelectPosition);
            int end = Math.Max(m_CaretPosition, m_CaretSelectPosition);
            string rest = m_Text.Remove(start, end - start);
            if (m_CharacterValidation != CharacterValidation.None)
                c = Validate(rest, start, c);
            if (c == 0)
                return;
            m_Text = rest.Insert(start, c.ToString());
            m_CaretPosition = m_CaretSelectPosition = start + 1;
            m_OnValueChanged.Invoke(m_Text);
        }

        /// <summary>The player presses Enter: the text is submitted and editing ends.</summary>
        internal void PressEnter()
        {
            if (!m_AllowInput)
                return;
            m_OnSubmit.Invoke(m_Text);
            DeactivateInputField();
        }

        private char Validate(string text, int pos, char ch)
        {
            switch (m_CharacterValidation)
            {
                case CharacterValidation.Integer:
                case CharacterValidation.Decimal:
                    if (pos == 0 && text.Length > 0 && text[0] == '-')
                        return (char)0;
                    if ((ch >= '0' && ch <= '9') || (ch == '-' && pos == 0))
                        return ch;
                    if ((ch == '.' || ch == ',') && m_CharacterValidation == CharacterValidation.Decimal && text.IndexOfAny(new[] { '.', ',' }) < 0)
                        return ch;
                    return (char)0;
                case CharacterValidation.Alphanumeric:
                    return (ch >= 'A' && ch <= 'Z') || (ch >= 'a' && ch <= 'z') || (ch >= '0' && ch <= '9') ? ch : (char)0;
                default:
                    return ch;
            }
        }
    }
}
