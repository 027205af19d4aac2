/*
 * A troop data item with grid size, cost and AI prefab. InstantiateTroop spawns and initializes a
 * troop from it and, unless the command is NONE, gives the troop its AI, a destination and that
 * command.
 */
using UnityEngine;
using Mivador.Unit;

namespace LORVIRA.Mobile
{
    public class TroopDataConfig : TroopDataMgr.TroopDataMgrItem
    {
        public int Row;

        public int Column;

        public int ResCost;

        public GameObject AiPrefab;

        public Troop InstantiateTroop(int groupId, Vector3 position, TroopCommandEnum cmd = TroopCommandEnum.MOVE)
        {
            var troop = TroopSpawn.Spawn4PlayMaker(Data.PrefabTroop, groupId, Data, position,
                new Vector2Int(Row, Column), Vector2.zero, true);

            troop.Init();
            troop.UpdateTroopFormation(position);
            if (cmd != TroopCommandEnum.NONE)
            {
                troop.AIMgr.RegisterAIPrefab(AiPrefab, true);
                troop.SetDestination(position, false, true);
                // The command uses the position returned after overlap avoidance, not the one
                // passed in.
                position = TroopMgr.shared.SetDestinationAndAvoidTroopOverlap(troop, position, false, true, true);
                troop.ExecuteCommand(cmd, position);
            }

            return troop;
        }
    }
}
