using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Campaign
{
    /// <summary>
    /// The node map scene's loader of saved campaigns: it puts a slot's node map progress back
    /// into MapNodeMgr and makes the saved chess pieces again from PrefabChesspiece.
    /// </summary>
    public class NodeMapInitializer : MonoBehaviour
    {
        [Header("棋子预制体")]
        public GameObject PrefabChesspiece;

        /// <summary>
        /// The slot becomes the current save slot. A slot without node map progress changes the map
        /// no further; otherwise the pieces already on the map leave before the saved ones come,
        /// and the round of the team in front of the saved queue resumes.
        /// </summary>
        public void LoadSaveSlot(int slotID)
        {
            var slot = Singleton<GameSaveMgr>.shared.Load(GameSaveMgr.GameMode.Campaign, slotID);
            Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot = slot;
            if (string.IsNullOrEmpty(slot.NodeMapProgress))
            {
                return;
            }

            var mgr = Share<MapNodeMgr>.shared;
            // Disabling unregisters each piece now, so its later destruction cannot remove the saved
            // piece of the same ID from the imported records.
            foreach (var item in new List<MapNodeMgr.ItemMapChesspiece>(mgr._dictChessPieces.Dict.Values))
            {
                if (item.Instance != null)
                {
                    item.Instance.gameObject.SetActive(false);
                    Destroy(item.Instance.gameObject);
                }
            }
            mgr.ImportProgressDataFromStr(slot.NodeMapProgress);

            foreach (var item in new List<MapNodeMgr.ItemMapChesspiece>(mgr._dictChessPieces.Dict.Values))
            {
                var go = item.InstantiateChesspiece(PrefabChesspiece);
                if (go != null && item.Instance != null && item.Instance.CurrentNode != null)
                {
                    item.Instance.CurrentNode.OnEnterNode(item.Instance, false);
                }
            }
            MapNodeMgr.UpdateAllMarkers();
            mgr.ResumeRound();
        }
    }
}
