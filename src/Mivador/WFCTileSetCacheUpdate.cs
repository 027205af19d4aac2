/*
 * A create-menu asset holding the editor folders for adjacency rule prefabs and for their
 * Resources cache, plus a CreateRuleIfNotFound setting.
 */
using System.Collections.Generic;
using LORVIRA;
using UnityEngine;

namespace Mivador {
    [CreateAssetMenu(fileName = "Cache Update", menuName = "Map Generation Properties/Adjacency Rule Cache Update")]
    public class WFCTileSetCacheUpdate : ScriptableObject {
        public static readonly string TileSetPrefabDataPath = "Assets/Games/Prefabs/AdjacencyRules/";
        /// <summary>
        /// This folder is the Resources "Tiles/" path from which WFCTileSet loads each cache asset.
        /// </summary>
        public static readonly string TileSetResourcesDataPath = "Assets/Resources/Tiles/";
        public bool CreateRuleIfNotFound = false;

        public static List<GameObject> LoadAdjacency(string ruleName) {
            return new List<GameObject>();
        }
    }
}
