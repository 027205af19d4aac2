/*
 * Writes a text summary of the Photon state once per second. Inside a room, it shows the room
 * name, whether this client is master, the player count and each player, with the local one
 * flagged; otherwise it shows "Not Connected".
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.UI;

namespace LORVIRA.Mobile.UI {
[DisallowMultipleComponent]
[RequireComponent(typeof(Text))]
public class NetworkDebugUI : MonoBehaviour {
    IEnumerator Start() {
        var text = GetComponent<Text>();
        while (true) {
            UpdateInfo(text);
            yield return new WaitForSeconds(1f);
        }
    }

    void UpdateInfo(Text label) {
        var sb = new System.Text.StringBuilder();
        if (PhotonNetwork.IsConnected && PhotonNetwork.InRoom) {
            sb.AppendLine(PhotonNetwork.CurrentRoom.Name ?? "");
            var room = PhotonNetwork.CurrentRoom;
            var count = room.PlayerCount;
            sb.AppendLine($"Is Master: {PhotonNetwork.IsMasterClient}");
            sb.AppendLine($"Players: {count}");

            var players = room.Players.Values;
            // Players is a dictionary, so i follows its enumeration order, not actor numbers, and
            // ElementAt walks the collection from the start for each player.
            for (var i = 0; i < count; i++) {
                var player = players.ElementAt(i);
                var flag = player.IsLocal ? "[Local]" : "";
                sb.AppendLine($"{i}: {flag} {player}");
            }
        }
        else {
            sb.AppendLine("Not Connected");
        }
        label.text = sb.ToString();
    }
}
}
