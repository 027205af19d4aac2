using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Mivador
{
    /// <summary>
    /// Show/hide control for a password field. A press flips the Toggle, and its handler switches
    /// the field between Password and Standard content, keeps focus with the caret at the end, and
    /// plays the parent's Pressed trigger. A read-only InputField mirrors the field's content type,
    /// mask character and text after each change. On first enable, a coroutine moves the parent's
    /// caret child to the end of the sibling list.
    /// </summary>
    public class UI_Password_ToggleEye : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
    {

        public InputField InputFieldPassword;
        public Toggle Toggle;
        public Image Background;
        public InputField InputFieldReadonly;

        public void OnPointerDown(PointerEventData eventData)
        {
            Toggle.isOn = !Toggle.isOn;
            transform.parent.GetComponent<Animator>().SetTrigger("Pressed");
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
        }

        public void OnPointerExit(PointerEventData eventData)
        {

        }


        private void Awake()
        {
            InputFieldPassword.asteriskChar = '●';

            InputFieldPassword.onValueChanged.AddListener((v) =>
            {
                UpdateDisplayContent();
            });


            Toggle.onValueChanged.AddListener((isON) =>
            {
                // The background shows only while the text is hidden.
                Background.enabled = !isON;

                InputFieldPassword.Select();
                InputFieldPassword.ActivateInputField();

                transform.parent.GetComponent<Animator>().SetTrigger("Pressed");

                if (isON)
                {
                    InputFieldPassword.contentType = InputField.ContentType.Standard;
                }
                else
                {
                    InputFieldPassword.contentType = InputField.ContentType.Password;
                }

                // The caret is placed at the end both now and again one frame later, after the
                // field has handled the content type change.
                InputFieldPassword.MoveTextEnd(false);
                StartCoroutine(MoveTextEnd_NextFrame());

                UpdateDisplayContent();
            });

        }

        public void UpdateDisplayContent()
        {
            InputFieldReadonly.contentType = InputFieldPassword.contentType;
            InputFieldReadonly.asteriskChar = InputFieldPassword.asteriskChar;
            InputFieldReadonly.text = InputFieldPassword.text;

            // Deactivating and then reactivating runs the field's OnDisable and OnEnable,
            // rebuilding its display with the copied settings.
            InputFieldReadonly.gameObject.SetActive(false);
            InputFieldReadonly.gameObject.SetActive(true);
        }

        IEnumerator MoveTextEnd_NextFrame()
        {
            // yield return 0 waits one frame, the same as yield return null.
            yield return 0;
            InputFieldPassword.MoveTextEnd(false);
        }

        bool m_bInit = false;

        private void OnEnable()
        {
            // m_bInit stays false until the caret is found, so each enable before that starts
            // another search; disabling the object stops running coroutines.
            if (!m_bInit)
            {
                StartCoroutine(CoInit());
            }
            UpdateDisplayContent();
        }

        IEnumerator CoInit()
        {

            do
            {
                yield return null;

                // GetChild(0) always has a child to return, because this object is itself a child
                // of the parent.
                var text_input = transform.parent.GetChild(0);

                // The loop polls every frame and exits only when a child whose name ends with
                // "Input Caret" sits at index 0.
                if (null != text_input && text_input.gameObject.name.EndsWith("Input Caret"))
                {
                     // The last sibling is drawn after the others, so the caret renders on top.
                     text_input.SetAsLastSibling();
                    m_bInit = true;
                    break;
                }
            } while (true);
        }

    }

}
