/*
 * Shows where a dragged troop may be dropped. Awake caches the mesh and its UVs, pads vertex
 * colours to white, hides the renderer, registers itself as the drag receiver and starts a tint
 * loop. BeginDrag gives every cell a full 0..1 UV and hides cells that are occupied or outside the
 * army's drop radius. It then sets the tint target to 1, shows the renderer and slows time.
 * EndDrag sets the target to 0 and removes the slowdown. The loop eases _Tint toward the target
 * and hides the renderer once the value fades out. CreateTexture is a separate path that builds a
 * checker texture.
 */
using Mivador;
using Mivador.Unit;
using Rewired;
using LORVIRA.Mobile.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace LORVIRA.Mobile
{

    public class TroopPlacementView : MonoBehaviour, IDragEventReceiver
    {
        private Mesh mesh;
        private Renderer renderer;
        private List<Vector2> uv;
        private List<Color> colors;
        public Vector3Int MapSize { get; set; }
        private float tint;
        private void Awake()
        {

            var filter = GetComponent<MeshFilter>();
            mesh = filter.sharedMesh;
            uv = new List<Vector2>(mesh.uv.Length);
            mesh.GetUVs(0, uv);
            colors = new List<Color>(mesh.vertexCount);
            mesh.GetColors(colors);
            // When the mesh has no colours, GetColors yields an empty list, so it is filled with
            // white up to vertexCount. This lets UpdateMeshColors index every vertex.
            for (int i = colors.Count; i < colors.Capacity; i++)
            {
                colors.Add(Color.white);
            }
            renderer = GetComponent<Renderer>();
            renderer.enabled = false;
            TroopDispatchUI.DragEventReceiver = this;
            StartCoroutine(CoTint());
        }

        private IEnumerator CoTint()
        {
            var block = new MaterialPropertyBlock();
            while (true)
            {
                if (renderer.enabled)
                {
                    renderer.GetPropertyBlock(block);
                    var current = block.GetFloat("_Tint");
                    // Each 0.1 s of real time (unaffected by the 0.2 slowdown), _Tint moves 30%
                    // toward the target. Fading from 1 gives 0.7, 0.49, 0.343, 0.24, 0.168, 0.118,
                    // 0.082, so the renderer hides on the seventh tick.
                    current = Mathf.Lerp(current, tint, 0.3f);
                    block.SetFloat("_Tint", current);
                    renderer.SetPropertyBlock(block);
                    if (current < 0.1f)
                    {
                        renderer.enabled = false;
                    }
                }
                yield return new WaitForSecondsRealtime(0.1f);
            }
        }
        public void CreateTexture(int width, int height)
        {
            var tex = new Texture2D(width, height, TextureFormat.RGBA32, false);
            tex.filterMode = FilterMode.Point;
            GenerateCheckerPattern(tex);
            var block = new MaterialPropertyBlock();
            block.SetTexture("_MainTex", tex);
            renderer.SetPropertyBlock(block);
        }

        /// <summary>
        /// Fills every texel with half-alpha white or black chosen by x%2. Each row rotates the
        /// colour list, so row 0 starts white and row 1 starts black. Texels over a non-empty tile
        /// become fully transparent.
        /// </summary>
        private static void GenerateCheckerPattern(Texture2D tex)
        {
            var colors = new List<Color>() { Color.white, Color.black };
            for (int y = 0; y < tex.height; y++)
            {
                for (int x = 0; x < tex.width; x++)
                {
                    int index;
                    Math.DivRem(x, 2, out index);
                    var pixel = colors[index];
                    pixel.a = 0.5f;
                    if (!IsEmpty(new Vector3Int(x, 0, y)))
                    {
                        pixel = Color.red;
                        pixel.a = 0;
                    }
                    tex.SetPixel(x, y, pixel);
                }
                var left = colors[0];

                colors.RemoveAt(0);
                colors.Add(left);
            }
            tex.Apply(false);
        }


        private static bool IsEmpty(Vector3Int pos)
        {

            // With no current map editor, every cell counts as empty.
            if (!TestTiledMapEdit.current)
            {
                return true;
            }

            // Reads the surface height at the column first, so the tile checked is the one at that
            // height.
            var height = TestTiledMapEdit.current.GetGridHeightAtPos(pos);
            pos.y = height;
            var tile = TestTiledMapEdit.current.GetTileDataByPos(pos);
            return "empty".Equals(tile.TileID);
        }

        private void UpdateMeshUV()
        {
            for (int row = 0; row < MapSize.z; row++)
            {
                for (int col = 0; col < MapSize.x; col++)
                {
                    // Same row-major layout as MapLoader_TroopPlacement.CreateMesh: MapSize.x
                    // cells per row, 4 vertices each.
                    var index = (row * MapSize.x + col) * 4;
                    uv[index + 0] = Vector2.zero;
                    uv[index + 1] = Vector2.right;
                    uv[index + 2] = Vector2.up;
                    uv[index + 3] = Vector2.one;
                }
            }
            mesh.SetUVs(0, uv);
            mesh.MarkModified();
        }

        private void UpdateMeshColors(Vector3Int center, int radius)
        {
            // Converts a world radius to cells. For radius 6 and GridSize.x 2, cells farther than
            // 3 from center are hidden, so a cell at (3,0,4) from a centre at the origin (distance
            // 5) disappears.
            var distanceInGrid = radius / GameUtility.GridSize.x;
            for (int row = 0; row < MapSize.z; row++)
            {
                for (int col = 0; col < MapSize.x; col++)
                {
                    var color = Color.white;
                    var pos = new Vector3Int(col, 0, row);
                    var index = (row * MapSize.x + col) * 4;
                    if (!IsEmpty(pos))
                    {
                        color.a = 0;
                    }
                    else if (radius > 0 && Vector3Int.Distance(center, pos) > distanceInGrid)
                    {
                        color.a = 0;
                    }
                    colors[index + 0] = color;
                    colors[index + 1] = color;
                    colors[index + 2] = color;
                    colors[index + 3] = color;
                }
            }

            mesh.SetColors(colors);
            mesh.MarkModified();
        }

        public void BeginDrag(DragAndDrop ctrl)
        {
            UpdateMeshUV();
            var center = Singleton<TroopMgr>.shared.Army.GetDropCenter();
            var radius = Singleton<TroopMgr>.shared.Army.GetDropRadius();
            UpdateMeshColors(center, radius);
            tint = 1.0f;
            renderer.enabled = true;
            // The slowdown is registered under a key that EndDrag removes.
            Singleton<MivadorTimeScaleMgr>.shared.SetTimeScale("SlowDown_TroopSelect", 0.2f, -1, 50);
        }

        public void EndDrag(DragAndDrop ctrl)
        {
            tint = 0;
            Singleton<MivadorTimeScaleMgr>.shared.Remove("SlowDown_TroopSelect");
        }
    }
}
