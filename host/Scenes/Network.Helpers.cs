// What the lobby and a match's level hold besides their pages: the lobby's count of players online,
// its ping and its pop-up message; the level's spawn points, one a room slot, and the computer's.
using Mivador;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        // Where each room slot's player deploys in a match: the first team's two slots on the
        // player's side of the level, the second team's two on the enemy's left, each as far from
        // it as the first slot and clear of the level's wall and ledge.
        public static readonly Vector3[] SlotPositions =
        {
            DeployPosition, DeployPosition + new Vector3(-8, 0, 0),
            new Vector3(-20, 0, 10), new Vector3(-20, 0, 2),
        };

        static void LobbyHelpers(Transform lobby)
        {
            var ccu = Build.UI<Network_UpdateCCU>("PlayersOnline", lobby);
            Build.Set(ccu, "CCU", ccu.gameObject.AddComponent<Text>());
            Build.UI<Network_UpdatePing>("Ping", lobby).gameObject.AddComponent<Text>();
            var popup = Build.UI<Network_PopupMsg>("PopupMsg", lobby);
            popup.RtDlg = Build.UI("Dialog", popup.transform).GetComponent<RectTransform>();
            popup.TxtContent = Build.Text("Text", popup.RtDlg);
            popup.RtDlg.gameObject.SetActive(false);
        }

        // The level's spawn points: a slot's player deploys at its own; the computer's group spawns
        // where the level's enemy stands.
        static void MatchSpawnPoints()
        {
            var spawns = Build.Object<Network_InitialSpawnPos>("SpawnPoints");
            var points = new Transform[SlotPositions.Length];
            for (int slot = 0; slot < points.Length; slot++)
            {
                points[slot] = Build.Object("Slot" + slot, spawns.transform).transform;
                points[slot].position = SlotPositions[slot];
            }
            Build.Set(spawns, "ListSpawnPos", points);
            GameObject.Find("EnemySpawn").AddComponent<Network_GroupSpawnPos>().TargetGroups = new System.Collections.Generic.List<int> { ComputerGroup };
        }
    }
}
