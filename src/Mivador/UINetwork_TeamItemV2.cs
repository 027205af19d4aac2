/*
 * A team item view. UpdateUI sends the status, unchanged, to UpdateUILocal or UpdateUIOthers
 * depending on isLocal. The Label, Border and DropdownArrow references are private fields filled
 * by serialization.
 */
namespace Mivador
{
    using System;
    using Photon.Pun;
    using Photon.Realtime;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;

    public class UINetwork_TeamItemV2 : MonoBehaviour
    {
        [SerializeField]
        private Text Label;
        [SerializeField]
        private Image Border;
        [SerializeField]
        private Image DropdownArrow;

        public void UpdateUI(Boolean isLocal, UIEnum status)
        {
            if (isLocal)
            {
                UpdateUILocal(status);
            }
            else
            {
                UpdateUIOthers(status);
            }
        }
        private void UpdateUILocal(UIEnum status)
        {
        }
        private void UpdateUIOthers(UIEnum status)
        {

        }
    }
}
