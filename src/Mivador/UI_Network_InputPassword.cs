/*
 * Password dialog for a locked room. JoinRoom stores the row in m_info. On confirm, by button or
 * Return, the typed text is hashed with NetworkLobby.CalculateMD5Hash and compared with PswMd5: a
 * match joins the room, a mismatch shows a tip that hides after five real-time seconds. The dialog
 * closes on Return-button click, on Escape, or once the row is null or marked as no longer
 * existing.
 */
using System.Collections;
using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador
{
    public class UI_Network_InputPassword : MonoBehaviour
    {
        public Button BtnConfirm;
        public Button BtnReturn;
        public InputField InputFieldPassword;
        public Network_Lobby_RoomItemRow_InfoV2 m_info;
        public GameObject IncorrectPasswordTips;
        
        private void Awake()
        {
            InputFieldPassword.onValueChanged.AddListener(v =>
            {
                // Any edit hides the incorrect-password tip.
                IncorrectPasswordTips.SetActive(false);
            });
            BtnReturn.onClick.AddListener(() =>
            {
                gameObject.SetActive(false);
            });
            BtnConfirm.onClick.AddListener(() =>
            {
                OnConfirmClicked();
            });
        }

        private void OnConfirmClicked()
        {
            if (m_info == null)
            {
                gameObject.SetActive(false);
                return;
            }
            
            // Empty input stays "", which can never equal a locked room's hash, because
            // IsRoomLocked requires a non-empty PswMd5.
            var md5 = "";
            if (!string.IsNullOrEmpty(InputFieldPassword.text))
            {
                md5 = NetworkLobby.CalculateMD5Hash(InputFieldPassword.text);
            }
            
            if (md5 == m_info.PswMd5)
            {
                gameObject.SetActive(false);
                // Joins directly, without the room list's wait mask.
                PhotonNetwork.JoinRoom(m_info.RoomInfo.Name);
            }
            else
            {
                IncorrectPasswordTips.SetActive(true);
                // Each failure restarts the full five-second timer.
                HideIncorrectPasswordTips(5.0f);
                // Clearing without notification keeps onValueChanged from hiding the tip that was
                // just shown.
                InputFieldPassword.SetTextWithoutNotify("");
                InputFieldPassword.Select();
                InputFieldPassword.ActivateInputField();
            }
        }

        private void OnEnable()
        {
            IncorrectPasswordTips.SetActive(false);
            InputFieldPassword.text = "";
            // Focus is requested one frame after enabling.
            StartCoroutine(CoActiveInputField());
        }
        
        private IEnumerator CoActiveInputField()
        {
            yield return null;
            InputFieldPassword.Select();
            InputFieldPassword.ActivateInputField();
        }

        private void Update()
        {
            // Checked every frame, so the dialog closes as soon as the room list drops the
            // selected room.
            if (m_info == null || !m_info.Existing)
            {
                gameObject.SetActive(false);
                return;
            }
            
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                gameObject.SetActive(false);
            }
            if (Input.GetKeyDown(KeyCode.Return))
            {
                OnConfirmClicked();
            }
        }

        private void HideIncorrectPasswordTips(float duration)
        {
            // Cancels an earlier hide timer, and also a pending focus coroutine, before starting a
            // new one.
            StopAllCoroutines();
            StartCoroutine(CoHideIncorrectPasswordTips(duration));
        }

        private IEnumerator CoHideIncorrectPasswordTips(float duration)
        {
            yield return new WaitForSecondsRealtime(duration);
            IncorrectPasswordTips.SetActive(false);
        }
    }
}
