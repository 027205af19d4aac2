// Stand-in for Unity UI: Dropdown with its options and value (setting value clamps and fires
// onValueChanged). Opening it clones its template into a new child "Dropdown List" with one row a
// option, cloned from the template's item (the Toggle under it); a row's toggle picks its option and
// closes the list, which goes at once (no fade, no blocker: nothing is drawn).
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Unlike Unity's Dropdown, this one handles no cancel event, so the open list closes only when
    /// a row is picked or Hide is called.
    /// </summary>
    public class Dropdown : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable]
        public class OptionData
        {
            [SerializeField] private string m_Text;
            [SerializeField] private Sprite m_Image;

            public OptionData() { }

            public OptionData(string text)
            {
                m_Text = text;
            }

            public string text
            {
                get { return m_Text; }
                set { m_Text = value; }
            }

            public Sprite image
            {
                get { return m_Image; }
                set { m_Image = value; }
            }
        }

        [Serializable]
        public class OptionDataList
        {
            [SerializeField] private List<OptionData> m_Options = new List<OptionData>();

            public List<OptionData> options
            {
                get { return m_Options; }
                set { m_Options = value; }
            }
        }

        [Serializable]
        public class DropdownEvent : UnityEvent<int> { }

        // A row of the open list (added to the template's item when the list first opens).
        protected internal class DropdownItem : MonoBehaviour
        {
            /// <summary>
            /// Only a text and a toggle: Unity's row also keeps an image and selects itself when
            /// the pointer enters it, which this one does not.
            /// </summary>
            [SerializeField] internal Text m_Text;
            [SerializeField] internal Toggle m_Toggle;
        }

        [SerializeField] private RectTransform m_Template;
        [SerializeField] private Text m_CaptionText;
        [SerializeField] private Text m_ItemText;
        [SerializeField] private int m_Value;
        [SerializeField] private OptionDataList m_Options = new OptionDataList();
        [SerializeField] private DropdownEvent m_OnValueChanged = new DropdownEvent();

        [NonSerialized] private GameObject m_Dropdown;
        [NonSerialized] private bool validTemplate;
        [NonSerialized] private List<DropdownItem> m_Items = new List<DropdownItem>();

        public RectTransform template
        {
            get { return m_Template; }
            set { m_Template = value; }
        }

        public Text captionText
        {
            get { return m_CaptionText; }
            set { m_CaptionText = value; RefreshShownValue(); }
        }

        public Text itemText
        {
            get { return m_ItemText; }
            set { m_ItemText = value; }
        }

        public List<OptionData> options
        {
            get { return m_Options.options; }
            set { m_Options.options = value; RefreshShownValue(); }
        }

        public DropdownEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public int value
        {
            get { return m_Value; }
            set { Set(value); }
        }

        public void SetValueWithoutNotify(int input)
        {
            Set(input, false);
        }

        private void Set(int value, bool sendCallback = true)
        {
            if (value == m_Value || options.Count == 0)
                return;
            m_Value = Mathf.Clamp(value, 0, options.Count - 1);
            RefreshShownValue();
            if (sendCallback)
                m_OnValueChanged.Invoke(m_Value);
        }

        public void RefreshShownValue()
        {
            OptionData data = null;
            if (options.Count > 0 && m_Value >= 0)
                data = options[Mathf.Clamp(m_Value, 0, options.Count - 1)];
            // Only the caption text is updated; Unity's also puts the option's image into a
            // caption image, which this stub has no field for.
            if (m_CaptionText != null)
                m_CaptionText.text = data != null && data.text != null ? data.text : "";
        }

        public void AddOptions(List<OptionData> options)
        {
            this.options.AddRange(options);
            RefreshShownValue();
        }

        public void AddOptions(List<string> options)
        {
            foreach (var option in options)
                this.options.Add(new OptionData(option));
            RefreshShownValue();
        }

        public void ClearOptions()
        {
            options.Clear();
            m_Value = 0;
            RefreshShownValue();
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            Show();
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            Show();
        }

        private void SetupTemplate()
        {
            validTemplate = false;
            if (!m_Template)
            {
                Debug.LogError("The dropdown template is not assigned. The template needs to be assigned and must have a child GameObject with a Toggle component serving as the item.", this);
                return;
            }
            // Unity's also rejects an item text that is not under the item, and gives the template
            // its own sorting Canvas and raycaster; neither happens here.
            Toggle itemToggle = m_Template.GetComponentInChildren<Toggle>(true);
            if (!itemToggle || itemToggle.transform == m_Template)
            {
                Debug.LogError("The dropdown template is not valid. The template must have a child GameObject with a Toggle component serving as the item.", m_Template);
                return;
            }
            DropdownItem item = itemToggle.gameObject.AddComponent<DropdownItem>();
            item.m_Text = m_ItemText;
            item.m_Toggle = itemToggle;
            m_Template.gameObject.SetActive(false);
            validTemplate = true;
        }

        /// <summary>Opens the list: a copy of the template under the template's parent, with a row a option.</summary>
        public void Show()
        {
            if (!IsActive() || !IsInteractable() || m_Dropdown != null)
                return;
            if (!validTemplate)
            {
                SetupTemplate();
                if (!validTemplate)
                    return;
            }
            m_Template.gameObject.SetActive(true);
            m_Dropdown = Instantiate(m_Template.gameObject);
            m_Dropdown.name = "Dropdown List";
            m_Dropdown.SetActive(true);
            m_Dropdown.transform.SetParent(m_Template.transform.parent, false);
            DropdownItem itemTemplate = m_Dropdown.GetComponentInChildren<DropdownItem>(true);
            itemTemplate.gameObject.SetActive(true);
            m_Items.Clear();
            for (int i = 0; i < options.Count; ++i)
            {
                DropdownItem item = Instantiate(itemTemplate.gameObject).GetComponent<DropdownItem>();
                item.transform.SetParent(itemTemplate.transform.parent, false);
                item.gameObject.SetActive(true);
                item.gameObject.name = "Item " + m_Items.Count + (options[i].text != null ? ": " + options[i].text : "");
                item.m_Toggle.isOn = false;
                if (item.m_Text) item.m_Text.text = options[i].text;
                m_Items.Add(item);
                item.m_Toggle.isOn = value == i;
                // Rows get no explicit navigation here, whereas Unity's Show links each row's
                // toggle to the one before it for up and down moves.
                item.m_Toggle.onValueChanged.AddListener(x => OnSelectItem(item.m_Toggle));
            }
            m_Template.gameObject.SetActive(false);
            itemTemplate.gameObject.SetActive(false);
        }

        // A row's toggle: its place among the rows (after the item template) is the option picked.
        private void OnSelectItem(Toggle toggle)
        {
            if (!toggle.isOn)
                toggle.isOn = true;
            int selectedIndex = toggle.transform.GetSiblingIndex() - 1;
            if (selectedIndex < 0)
                return;
            value = selectedIndex;
            Hide();
        }

        public void Hide()
        {
            m_Items.Clear();
            if (m_Dropdown != null)
                DestroyDropdownList(m_Dropdown);
            m_Dropdown = null;
            Select();
        }

        protected virtual void DestroyDropdownList(GameObject dropdownList)
        {
            Destroy(dropdownList);
        }

        /// <summary>The row of the open list that shows the option at <paramref name="index"/>, for the player to click.</summary>
        internal GameObject ShownItem(int index)
        {
            return m_Dropdown != null && index >= 0 && index < m_Items.Count ? m_Items[index].gameObject : null;
        }
    }
}
