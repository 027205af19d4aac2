/*
 * A debug viewer that draws the generated block map as a flat grid of tiles under Container, one
 * tile per x,z cell, each colored from the shared source data. Update does nothing until
 * data.initialized is true. When the static RefreshMapMessage flag is raised, Update rebuilds the
 * grid to data.MapSize and schedules a repaint. RefreshMap reads each tile's local position back
 * as its cell index into the flat per-cell arrays, sets a base color from _Map, then applies
 * overlays in a fixed order, so later layers win.
 */
using System.Collections.Generic;
using UnityEngine;
using Rewired;

namespace Mivador {
    public class Generator_Debug2DMapViewer : MonoBehaviour
    {
        Color EmptyColor = Color.white;
        Color EBColor = Color.red;
        Color PBColor = Color.green;
        Color LowColor = Color.cyan;
        Color HeightColor = Color.blue;
        Color RouteColor = Color.magenta;
        Color WallColor = Color.yellow;

        /// <summary>
        /// Cells listed here are painted plain yellow over every other layer; Awake resets the list
        /// to empty.
        /// </summary>
        public static List<UnityEngine.Vector3Int> ListCustomInfo;
        public Transform Container;
        public GameObject MapTile;
        public Vector3Int CurrentSize;
        public BlockMapSourceData data;
        bool needRefresh;
        public static bool RefreshMapMessage;
        void Awake() {
            // Update reads this reference every frame, so it must be set before the first Update.
            data = Singleton<WFCGeneratedMapDataCollectionSingleton>.shared.SourceData;
            ListCustomInfo = new List<Vector3Int>();
        }
        void ReSizeMap(Vector3Int NewSize) {
            // If the x0z() values match, the existing tiles are kept and only the height is
            // stored; no repaint is requested here.
            if (CurrentSize.x0z() == NewSize.x0z()) {
                CurrentSize.y = NewSize.y;
                return;
            }
            // Tiles are found by name, so any child renamed away from "2D MAP TILE" survives and
            // is also skipped by RefreshMap.
            foreach (var item in Container.GetComponentsInChildren<Transform>()) {
                if (item.gameObject.name == "2D MAP TILE") {
                    Destroy(item.gameObject);

                }
            }
            for (int i = 0; i < NewSize.x; i++) {
                for (int j = 0; j < NewSize.z; j++) {
                    GameObject Tile = Instantiate<GameObject>(MapTile);
                    Tile.transform.SetParent(Container);
                    // The local position is the only record of a tile's cell; RefreshMap turns it
                    // back into an index, e.g. (3,0,2) with MapSize.x 10 gives 3 + 2*10 = 23.
                    Tile.transform.localPosition = new Vector3Int(i, 0, j);
                    Tile.name = "2D MAP TILE";
                    Tile.SetActive(true);
                }
            }
            CurrentSize = NewSize;
            // The repaint runs on a later Update, after Destroy has removed the old tiles at the
            // end of this frame.
            needRefresh = true;
        }

        void RefreshMap() {
            needRefresh = false;
            if (Container == null)
                Container = transform;
            foreach (var item in Container.GetComponentsInChildren<Transform>())
            {
                if (item.gameObject.name != "2D MAP TILE")
                    continue;
                Vector3 pos = item.localPosition;
                MeshRenderer renderer = item.GetComponent<MeshRenderer>();
                if (renderer == null)
                    continue;
                Color color = EmptyColor;
                
                // Flat row-major index shared by every per-cell array below: x + z * MapSize.x.
                int yIndex = data._Map[Mathf.FloorToInt(pos.x + pos.z * data.MapSize.x)];

                // Negative values are marker IDs (see PBID, EBID, ROUTEID); any other negative
                // value leaves the tile EmptyColor.
                if(yIndex < 0) {
                    switch(yIndex)
                    {
                        case PBID:
                        color = LowColor;
                        break;
                        case EBID:
                        color = EBColor;
                        break;
                        case ROUTEID:
                        color = RouteColor;
                        break;
                    }
                } else {
                    // Linear blend from white at height 0 to blue at MapSize.y - 1; e.g. MapSize.y
                    // 5 and yIndex 2 give half blue, half white.
                    color = HeightColor * ((float)yIndex / (data.MapSize.y - 1)) + EmptyColor * (1 - ((float)yIndex / (data.MapSize.y - 1)));
                }
                
                renderer.material.color = color;
                // Each matching entry moves the color halfway to green, so duplicate entries for
                // one cell deepen the tint.
                foreach (var P in data.ListSteps) {
                    if (Mathf.Approximately(pos.x, P.x) && Mathf.Approximately(pos.z, P.z)) {
                        renderer.material.color = renderer.material.color * 0.5f + PBColor * 0.5f;
                    }
                }

                foreach (var P in data.ListGates) {
                    if (Mathf.Approximately(pos.x, P.x) && Mathf.Approximately(pos.z, P.z)) {
                        renderer.material.color = renderer.material.color * 0.5f + PBColor * 0.5f;
                    }
                }
                foreach (var P in data.ListBarrackPos)
                {
                    if (Mathf.Approximately(pos.x, P.x) && Mathf.Approximately(pos.z, P.z))
                    {
                        renderer.material.color = renderer.material.color * 0.5f + EBColor * 0.5f;
                    }
                }
                foreach (Vector3Int P in data.ListRouteNode)
                {
                    if (Mathf.Approximately(pos.x, P.x) && Mathf.Approximately(pos.z, P.z))
                    {
                        renderer.material.color = renderer.material.color * 0.5f + RouteColor * 0.5f;
                    }
                }

                // Cleared cells get a light 20% magenta tint.
                if (data._ClearMap[Mathf.FloorToInt(pos.x + pos.z * data.MapSize.x)] > 0)
                    renderer.material.color = renderer.material.color * 0.8f + RouteColor * 0.2f;
                int diff = data._DifficultyMap[Mathf.FloorToInt(pos.x + pos.z * data.MapSize.x)];
                // Weight is (diff + 1) / 6: diff -1 leaves the color unchanged, 2 gives half red,
                // 5 gives full red.
                if(diff > -2)
                {
                    renderer.material.color = renderer.material.color * (1 - ((float)(diff + 1) / 6)) + EBColor * ((float)(diff + 1) / 6);
                }
                if (data._WallMap[Mathf.FloorToInt(pos.x + pos.z * data.MapSize.x)] > 0) {
                    int wallR = data._WallRotationMap[Mathf.FloorToInt(pos.x + pos.z * data.MapSize.x)];
                    // Wall cells discard all earlier layers; bits 0b10, 0b01 and 0b100 add 2, 1
                    // and 4 times red, green and blue, e.g. wallR 3 gives RGB (2,1,0) / 2 = (1,
                    // 0.5, 0).
                    renderer.material.color = (Color.red * (wallR & 0b10) + Color.green * (wallR & 0b01) + Color.blue * (wallR & 0b100)) / 2f;
                }

                foreach (var P in ListCustomInfo) {
                    if (Mathf.Approximately(pos.x, P.x) && Mathf.Approximately(pos.z, P.z)) {
                        renderer.material.color = Color.yellow;
                    }
                }
            }
        }
        /// <summary>
        /// Marker values stored in _Map in place of a height.
        /// </summary>
        const int PBID = -1;
        const int EBID = -2;
        const int ROUTEID = -3;
        private void Update() {
            if (!data.initialized)
                return;
            if (needRefresh)
                RefreshMap();
            // needRefresh is set again here because ReSizeMap returns early without it when only
            // the height changes.
            if (RefreshMapMessage) {
                RefreshMapMessage = false;
                ReSizeMap(data.MapSize);
                needRefresh = true;
            }
        }
        const int Horizontal = 0;
        const int Vertical = 1;
    }
}
