/*
 * An expanding search field driven by two pointer-event relays. Entering the FadeIn area opens the
 * field (animator State 1), and clicking that area while open focuses the input. Leaving the
 * FadeOut area collapses the field when it is unfocused and empty. Collapsing also happens on
 * Escape, or once the field has been focused and then loses focus while empty. Collapsing sets
 * State 2, clears the text and deselects everything.
 */
namespace Mivador
{
    using System;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;

    public class Network_SearchButton : MonoBehaviour
    {
        public Network_SearchButton_MouseEvent FadeIn;
        public Network_SearchButton_MouseEvent FadeOut;
        public InputField SearchInputField;

        public Boolean m_isfadein = false;
        private Boolean m_bTextChanged = false;

        private Animator m_anim;

        private void Awake()
        {
            m_anim = GetComponent<Animator>();
            SearchInputField.onValueChanged.AddListener((newContent) =>
            {
                m_bTextChanged = true;
            });

            FadeIn.OnPointerEnter += () =>
            {
                if (!m_isfadein)
                {
                    m_isfadein = true;
                    m_anim.SetInteger("State", 1);
                    // Deselects whatever UI object held focus; the input itself is focused only
                    // later, by a click.
                    EventSystem.current.SetSelectedGameObject(null);
                }
            };

            FadeIn.OnPointerClick += () =>
            {
                if (m_isfadein)
                {
                    SearchInputField.Select();
                    SearchInputField.ActivateInputField();
                }
            };

            FadeIn.OnPointerExit += () =>
            {
            };

            FadeOut.OnPointerEnter += () =>
            {
                var tmpValue = m_isfadein;
            };

            FadeOut.OnPointerExit += () =>
            {
                if (SearchInputField.isFocused)
                    return;

                if (m_isfadein && string.IsNullOrEmpty(SearchInputField.text))
                {
                    CollapseSearchField();
                }
            };
        }

        private void CollapseSearchField()
        {
            // Resetting the latch means the Update rule needs a fresh focus before it can collapse
            // the field again.
            m_hasFocused = false;
            m_isfadein = false;
            m_anim.SetInteger("State", 2);
            SearchInputField.text = "";
            SearchInputField.DeactivateInputField();
            EventSystem.current.SetSelectedGameObject(null);
        }

        private Boolean m_hasFocused = false;
        private void Update()
        {
            // m_hasFocused latches the first focus after opening. A field opened by hover but
            // never clicked therefore stays open here, and only the FadeOut exit or Escape closes
            // it.
            if (m_isfadein && SearchInputField.isFocused && !m_hasFocused)
            {
                m_hasFocused = true;
            }
            if (m_hasFocused && m_isfadein && string.IsNullOrEmpty(SearchInputField.text) && !SearchInputField.isFocused)
            {
                CollapseSearchField();
            }
        }

        private void LateUpdate()
        {
            // Checked in LateUpdate, after Update's own collapse rule has already run for this
            // frame.
            if (Input.GetKeyDown(KeyCode.Escape) && m_isfadein)
            {
                CollapseSearchField();
            }
        }
    }
}
