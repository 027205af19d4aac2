/*
 * Lists the room's players in a panel, grouped by team, with each row coloured by slot or chosen
 * colour, and greys a row out when that player leaves. Initialize builds the rows and, for the
 * local player, hands the colour and team to the sibling Chat. Photon events arrive through
 * OnEvent. The static actor-to-row map is emptied on Awake and OnDestroy, so it holds only the
 * current panel's rows.
 */
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;
using Photon.Realtime;
using ExitGames.Client.Photon;
using Mivador;
using Mivador.Unit;

namespace LORVIRA.Network
{
    public class SocialUI : MonoBehaviour, IOnEventCallback
    {
        /// <summary>
        /// Keyed by Photon actor number and holds each player's row and nickname; static so Players
        /// can be read without an instance.
        /// </summary>
        static readonly Dictionary<int, (GameObject, string)> map = new Dictionary<int, (GameObject, string)>();

        [SerializeField]
        GameObject teamPrefab = default;
        [SerializeField]
        GameObject playerPrefab = default;
        [SerializeField]
        Toggle toggle = default;
        RectTransform container;
        RectTransform toggleRect;

        /// <summary>
        /// Includes players who have left, since leaving only greys out their row.
        /// </summary>
        public static IEnumerable<string> Players => map.Values.Select(m => m.Item2);

        void Awake()
        {
            container = GetComponent<RectTransform>();
            toggleRect = toggle.GetComponent<RectTransform>();

            map.Clear();
            PhotonNetwork.AddCallbackTarget(this);
        }
        void OnDestroy()
        {
            map.Clear();
            PhotonNetwork.RemoveCallbackTarget(this);
        }
        public void Initialize(IEnumerable<Network_Room.CustomPlayerData> data, bool disableCustomColor)
        {
            // Skips entries without a Player and all observers, then groups by TeamIndex in order
            // of first appearance.
            var players = data.Where(m => m.Player != null &&
                !Singleton<SWSNetworkManager>.shared.IsObserver(m.Player))
                .GroupBy(m => m.TeamIndex);

            // Team headers are added only when custom colours are off; the same flag makes rows
            // use slot colours instead of chosen ones.
            var addTeamIndicator = disableCustomColor;
            foreach (var group in players)
            {
                if (addTeamIndicator)
                {
                    // Headers are 1-based: TeamIndex 0 shows as the localized label followed by 1.
                    CreateTeam(group.Key + 1);
                }

                foreach (var m in group)
                {
                    var colorIndex = disableCustomColor ?
                                     m.SlotIndex :
                                     m.ColorIndex;
                    // The chosen index has to lie within TroopColorMgr's color list.
                    var color = CurrentBaseT<TroopColorMgr>.current.ListColorData[colorIndex].GroupColor;
                    CreatePlayer(m, color, addTeamIndicator);
                }
            }
        }
        void CreateTeam(int idx)
        {
            var go = Instantiate(teamPrefab, transform);
            go.SetActive(true);
            var txter = go.GetComponentInChildren<Text>();
            if (txter)
            {
                var team = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "Sandbox_Condition_CheckType_Group");
                txter.text = string.Format("{0} {1}", team, idx);
            }
        }
        void CreatePlayer(Network_Room.CustomPlayerData data, Color color, bool hasTeam)
        {
            var go = Instantiate(playerPrefab, transform);
            go.SetActive(true);
            var htmlColor = ColorUtility.ToHtmlStringRGBA(color);
            if (data.Player.IsLocal)
            {
                // Only the local player's colour and team reach the chat. TeamIndex is set only
                // with team headers, so without them the chat stays at -1 and team filtering stays
                // off. This must run before the chat's Start.
                var chat = transform.parent.GetComponentInChildren<Chat>();
                if (chat)
                {
                    chat.HtmlColor = htmlColor;
                    if (hasTeam) chat.TeamIndex = data.TeamIndex;
                }
            }
            // A repeated actor number replaces the map entry, while the earlier row stays in the
            // panel.
            map[data.Player.ActorNumber] = (go, data.Player.NickName);
            UpdatePlayerColor(go, data.Player.NickName, color);
        }
        void UpdatePlayerColor(GameObject player, string nickName, Color color)
        {
            var img = player.GetComponentInChildren<Image>();
            if (img) img.color = color;

            var htmlColor = ColorUtility.ToHtmlStringRGBA(color);
            var txter = player.GetComponentInChildren<Text>();
            if (txter)
            {
                txter.text = $"<color=#{htmlColor}>{nickName}</color>";
            }
        }
        void Update()
        {
            if (toggle.isOn)
            {
                // Tab or Escape closes the panel, as does a click outside both the panel and its
                // toggle.
                var keyDown = Input.GetKeyDown(KeyCode.Tab) || Input.GetKeyDown(KeyCode.Escape);
                var clickOutside = GameUtility.ClickOutsideUI(container, toggleRect);
                if (keyDown || clickOutside)
                {
                    toggle.isOn = false;
                }
            }
            else
            {
                if (Input.GetKeyDown(KeyCode.Tab))
                {
                    toggle.isOn = true;
                }
            }
        }

        [SuppressMessage("?", "IDE0041", Justification = "?")]
        public void OnEvent(EventData photonEvent)
        {
            var eventCode = photonEvent.Code;
            if (eventCode == EventCode.Leave)
            {
                // For a Leave event the sender is the actor who left; their row turns grey but
                // stays in the map and in Players.
                if (map.TryGetValue(photonEvent.Sender, out var data))
                {
                    UpdatePlayerColor(data.Item1, data.Item2, Color.gray);
                }
            }
        }
    }
}
