/*
 * Friend entry in the invite dropdown. It colors its state graphic from a state-to-color table,
 * and once given its list index it forwards toggle changes to the parent
 * UI_SocialNetworking_InviteFriend as an invitation for that index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace Mivador
{
    public class UI_SocialNetworking_DropDown_Friend_Item : MonoBehaviour
    {
        [Serializable]
        public class StateUICfg
        {
            public SocialNetworkingUserInfo.StateEnum State;
            public Color C;
        }

        public List<StateUICfg> ListStateUICfg;
        public Graphic UserStateTarget;

        public void UpdateUserState(SocialNetworkingUserInfo.StateEnum state)
        {
            if (null == UserStateTarget)
            {
                return;
            }

            // The first matching entry wins; a state with no entry leaves the color unchanged.
            foreach (var cfg in ListStateUICfg)
            {
                if (cfg.State == state)
                {
                    UserStateTarget.color = cfg.C;
                    return;
                }
            }
        }

        int m_friendIndex = -1;

        public void SetFriendIndex(int index)
        {
            m_friendIndex = index;

            var toggle = GetComponent<Toggle>();
            // Removing before adding keeps one listener, even though SetFriendIndex is called
            // again on every dropdown click.
            toggle.onValueChanged.RemoveListener(OnClicked);
            toggle.onValueChanged.AddListener(OnClicked);
        }

        /// <summary>
        /// Runs for each notified toggle change, on or off; the stored index, not isOn, picks the
        /// friend.
        /// </summary>
        void OnClicked(bool isOn)
        {
            var inviteUI = GetComponentInParent<UI_SocialNetworking_InviteFriend>();
            inviteUI.TryInviteFriendByIndex(m_friendIndex);
        }
    }
}
