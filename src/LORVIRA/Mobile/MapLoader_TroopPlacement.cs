/*
 * Builds the troop-placement overlay once the map is ready. OnMapReady instantiates the aim
 * prefab, disables its animator and registers it as the drag receiver. It then creates a child
 * object with a grid mesh sized to the floor, the configured material with the grid texture
 * supplied through a property block, and a TroopPlacementView. CreateMesh emits one unshared quad
 * per floor cell, ordered row by row. TroopPlacementView depends on that same indexing when it
 * rewrites UVs and colours.
 */
using Mivador;
using Mivador.Unit;
using LORVIRA.Mobile.UI;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LORVIRA.Mobile
{
    [DisallowMultipleComponent]
    public class MapLoader_TroopPlacement : MonoBehaviour
    {
        [SerializeField]
        private bool normalize = true;
        [SerializeField]
        private Material material;

        [SerializeField]
        private Texture gridSelect;

        [SerializeField]
        private GameObject aimPrefab;

        /// <summary>
        /// Both parameters are ignored. Any exception from aim setup or mesh building is caught and
        /// logged, so the overlay is simply absent.
        /// </summary>
        public void OnMapReady(object w = null, object a = null)
        {
            try
            {
                var aim = Instantiate(aimPrefab);
                var aimAnimator = aim.GetComponentInChildren<Animator>();
                if (aimAnimator)
                {
                    aimAnimator.enabled = false;
                }
                TroopDispatchUI.DragEventReceiver = aim.GetComponent<IDragEventReceiver>();
                CreatePlacementUI(TestTiledMapEdit.current.CurrentMapData.FloorSize);
            }
            catch (Exception e)
            {
                Debug.LogError("failed to create PlacementUI\n" + e.StackTrace);
            }
        }

        private void CreatePlacementUI(Vector3Int floorSize)
        {
            var vis = new GameObject(string.Format("Troop Placement {0}", floorSize));
            vis.transform.SetParent(transform);
            // Lifts the overlay a hundredth of a unit above the parent so it sits just over the
            // floor plane.
            vis.transform.localPosition += Vector3.up * 0.01f;

            var mesh = CreateMesh(floorSize);

            var filter = vis.AddComponent<MeshFilter>();
            filter.mesh = mesh;

            var renderer = vis.AddComponent<MeshRenderer>();
            renderer.sharedMaterial = material;
            // A property block sets the texture on this renderer alone, without creating a new
            // material instance.
            var block = new MaterialPropertyBlock();
            block.SetTexture("_MainTex", gridSelect);
            renderer.SetPropertyBlock(block);

            // The view's Awake runs on AddComponent for this active object and reads the
            // MeshFilter's mesh, so the mesh must be assigned first. It also makes the view, not
            // the aim, the drag receiver.
            var view = vis.AddComponent<TroopPlacementView>();
            view.MapSize = floorSize;

        }

        private Mesh CreateMesh(Vector3Int floorSize)
        {
            // w is the cell count along z (rows) and h the count along x (columns). For floor x=3,
            // z=2 the result is 6 quads, 24 vertices and 36 indices; cell (col, row) starts at
            // vertex (row*3+col)*4.
            var w = floorSize.z;
            var h = floorSize.x;
            var vertices = new List<Vector3>(w * h * 4);
            var uv = new List<Vector2>(vertices.Capacity);
            List<int> triangles;
            Mesh mesh;

            for (int y = 0; y < w; y++)
            {
                for (int x = 0; x < h; x++)
                {
                    float height = 0;

                    var upLeft = new Vector3(x + 0, height, y + 0);
                    var upRight = new Vector3(x + 1, height, y + 0);
                    var downLeft = new Vector3(x + 0, height, y + 1);
                    var downRight = new Vector3(x + 1, height, y + 1);

                    vertices.AddRange(new[] {
                        upLeft,
                        upRight,
                        downLeft,
                        downRight,
                    });

                    // These UVs spread the whole texture across the entire map.
                    // TroopPlacementView.UpdateMeshUV later replaces them with a full 0..1 range
                    // per cell.
                    var uvUpLeft = new Vector2(upLeft.x / h, upLeft.z / w);
                    var uvUpRight = new Vector2(upRight.x / h, upRight.z / w);
                    var uvDownLeft = new Vector2(downLeft.x / h, downLeft.z / w);
                    var uvDownRight = new Vector2(downRight.x / h, downRight.z / w);

                    uv.AddRange(new[]{
                        uvUpLeft,
                        uvUpRight,
                        uvDownLeft,
                        uvDownRight,
                    });
                }
            }

            triangles = new List<int>(vertices.Count / 4 * 6);
            for (int i = 0, size = vertices.Count; i < size; i += 4)
            {
                // Each quad becomes triangles (0,2,3) and (0,3,1), both clockwise when viewed from
                // above, which is Unity's front face.
                triangles.AddRange(new[] {
                        i + 0, i + 2, i + 3, i + 0, i + 3, i + 1
                    });
            }

            mesh = new Mesh();
            // Marked dynamic because TroopPlacementView rewrites UVs and colours on every drag.
            mesh.MarkDynamic();

            for (int i = 0; i < vertices.Count; i += 4)
            {
                for (int j = 0; j < 4; j++)
                {
                    var k = i + j;
                    var v = vertices[k];
                    // Shifting by half a cell centres each quad on its integer grid index before
                    // scaling to world size.
                    v += new Vector3(-0.5f, 0, -0.5f);
                    v.Scale(GameUtility.GridSize);
                    if (j == 0)
                    {
                        var adjusted = vertices[k];
                        adjusted.Scale(GameUtility.GridSize);
                        adjusted = GameUtility.NormalizePositionV3(adjusted);
                        // The quad height comes from normalising the first corner's scaled,
                        // unshifted position.
                        v.y = adjusted.y;
                    }
                    else
                    {
                        // vertices[i] was already overwritten when j was 0, so all four corners
                        // share that height and each quad stays flat.
                        v.y = vertices[i].y;
                    }
                    vertices[k] = v;
                }
            }

            mesh.SetVertices(vertices);
            mesh.SetUVs(0, uv);

            mesh.SetTriangles(triangles, 0);

            return mesh;

        }
    }

}
