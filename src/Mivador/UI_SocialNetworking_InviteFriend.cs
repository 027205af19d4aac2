/*
 * Fills a Dropdown with the current social network's friend names and turns a click on an entry
 * into an invitation to the current room. OnEnable rebuilds the options and caches the friend
 * list. Each pointer click re-indexes the Toggle items found under the child Canvas and colors
 * them by friend state, and those items call TryInviteFriendByIndex back with their index. Indices
 * are matched against the cached list, so the options and the cache must come from the same
 * GetFriends call.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

namespace Mivador
{
    public class UI_SocialNetworking_InviteFriend : MonoBehaviour, IPointerClickHandler
    {
        Dropdown m_dropDown;

        void Awake()
        {
            // Destroyed in Awake when there is no network or no friends; the Destroy takes effect at
            // the end of the frame, so OnEnable still runs, without a dropdown.
            if (SocialNetworkingFeature.Instance.SocialNetworking == null)
            {
                Destroy(gameObject);
                return;
            }

            // The list fetched here only decides whether the object is kept; OnEnable fetches its
            // own.
            var list = SocialNetworkingFeature.Instance.SocialNetworking.GetFriends();

            if (list == null || list.Count == 0)
            {
                Destroy(gameObject);
                return;
            }

            m_dropDown = GetComponent<Dropdown>();
        }

        void OnEnable()
        {
            if (m_dropDown == null)
            {
                return;
            }
            m_dropDown.ClearOptions();
            var list = SocialNetworkingFeature.Instance.SocialNetworking.GetFriends();

            // Cached even when null or empty; TryInviteFriendByIndex then returns early.
            m_lastFriendList = list;

            if (list == null || list.Count == 0)
            {
                return;
            }

            var names = new List<string>();
            foreach (var f in list)
            {
                names.Add(f.UserName);
            }
            m_dropDown.AddOptions(names);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            var canvas = GetComponentInChildren<Canvas>();
            if (!canvas)
            {
                return;
            }

            // Only active toggles, in hierarchy order, so the i-th toggle gets index i.
            var items = canvas.GetComponentsInChildren<Toggle>(false);
            int i = 0;
            foreach(var t in items)
            {
                // Clears the previous selection without firing OnClicked, so re-indexing sends no
                // invitation.
                t.SetIsOnWithoutNotify(false);
                var ui = t.GetComponent<UI_SocialNetworking_DropDown_Friend_Item>();
                ui.SetFriendIndex(i);
                // Toggles beyond the cached count get an index but keep their color.
                if(i < m_lastFriendList.Count)
                {
                    ui.UpdateUserState(m_lastFriendList[i].State);
                }
                ++i;
            }
        }

        List<SocialNetworkingUserInfo> m_lastFriendList = null;

        public void TryInviteFriendByIndex(int index)
        {
            if (m_lastFriendList == null)
            {
                return;
            }

            if (index < 0 || index >= m_lastFriendList.Count)
            {
                return;
            }

            try
            {
                // The room ID comes from a Network_Room parent; any exception, such as a missing
                // parent or missing server info, is swallowed, so a failed invitation does
                // nothing.
                var netRoom = GetComponentInParent<Network_Room>();
                SocialNetworkingFeature.Instance.SocialNetworking.InviteFriendToJoinGame(m_lastFriendList[index],
                    Singleton<SWSNetworkManager>.shared.ServerInfo.GameVersion,
                    Singleton<SWSNetworkManager>.shared.ServerInfo.CurServerInfo.Index.ToString(),
                    netRoom.CurRoomID);
            }
            catch { }
        }

    }
}
