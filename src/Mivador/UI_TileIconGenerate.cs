/*
 * Produces a 256x256 icon texture for a tile. If the editor preferences list an icon under the
 * tile's name, that icon is returned. Otherwise a temporary copy of the tile is placed at the
 * container origin, moved onto the Assist layer except for parts on TransparentFX, rendered once
 * through ShotCamera into a render texture, and converted to a Texture2D. The copy and the render
 * texture are then destroyed.
 */
using UnityEngine;

namespace Mivador
{
    public class UI_TileIconGenerate : MonoBehaviour
    {
        public Camera ShotCamera;
        public GameObject GOTileContainer;
        public MapEditPreferences EditorPreferences;

        public Texture2D GenerateTileIcon(GameObject Tile, string tileName = null)
        {
            if (EditorPreferences == null)
            {
                // Preferences are fetched from the current editor on first need and kept in the
                // field for later calls.
                EditorPreferences = TestTiledMapEdit.current.EditorPreferences;
            }
            if (EditorPreferences != null)
            {
                if (!string.IsNullOrEmpty(tileName))
                {
                    var data = EditorPreferences.ListTileGroupIcon.Find((i) => { return i.TileName == tileName; });
                    if (data != null)
                    {
                        return data.TileIcon;
                    }
                }
            }
            if (ShotCamera == null)
            {
                // Without a camera, a new 256x256 texture is returned with nothing rendered into
                // it.
                return new Texture2D(256, 256);
            }
            RenderTexture rt = new RenderTexture(256, 256, 24, RenderTextureFormat.ARGB32);
            ShotCamera.targetTexture = rt;
            ShotCamera.depth = 100f;
            GameObject go = Instantiate(Tile);

            if (GOTileContainer != null)
            {
                go.transform.SetParent(GOTileContainer.transform);
            }
            go.transform.localPosition = Vector3.zero;
            go.SetActive(true);

            foreach (var trans in go.GetComponentsInChildren<Transform>())
            {
                // Parts already on TransparentFX keep that layer; every other transform in the
                // copy moves to Assist.
                if (trans.gameObject.layer != LayerMask.NameToLayer("TransparentFX")) 
                { trans.gameObject.layer = LayerMask.NameToLayer("Assist"); }
            }

            ShotCamera.Render();
            Texture2D icon = MivadorTextureUtility.RenderTexture2Texture2D(rt);
            // The camera's target is cleared before the texture is released, and DestroyImmediate
            // removes both the render texture and the copy at once, before the method returns.
            ShotCamera.targetTexture = null;
            rt.Release();
            DestroyImmediate(rt);

            DestroyImmediate(go);
            return icon;
        }
    }
}
