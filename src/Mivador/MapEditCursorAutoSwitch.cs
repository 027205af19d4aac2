/*
 * Builds ghost cursors for every tile and addition in the editor's sets when a reload message
 * arrives. Each cursor is a hidden child whose mesh merges the source prefab's visible meshes and
 * is drawn with CursorMaterial. SetCursor and SetAddition each hide the other kind, show the entry
 * matching the ID turned in quarter steps, and show DefaultCursor when nothing matched; both hide
 * SpawnCursor. Addition cursors are also recolored through emission to mark valid or invalid
 * placement.
 */
using System.Collections.Generic;
using UnityEngine;


namespace Mivador
{
    public class MapEditCursorAutoSwitch : MonoBehaviour
    {
        public GameObject DefaultCursor;
        public GameObject SpawnCursor;

        public GameObject PrefabAdditionFloor;

        /// <summary>
        /// Tile cursors keyed by TileID; emptied and refilled on every reload.
        /// </summary>
        public Dictionary<string, GameObject> DictCursor = new Dictionary<string, GameObject>();
        public Dictionary<string, GameObject> DictAdditionCursor = new Dictionary<string, GameObject>();
        /// <summary>
        /// The MeshRenderer of each addition cursor, under the same AdditionID key, read by
        /// _SetAddition to recolor it.
        /// </summary>
        public Dictionary<string, MeshRenderer> DictAdditionCursorRenderer = new Dictionary<string, MeshRenderer>();

        public Material CursorMaterial;
        public Color ColorValid;
        public Color ColorInvalid;

        void Awake()
        {
            Share<MessageCenter>.shared.Register(this, true);
        }

        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);
        }

        void Update()
        { }

        public void SetCursor(string TileID, int rotation)
        {
            // "NotFound" is passed as an ID meant to match no key, which hides every addition
            // cursor.
            _SetAddition("NotFound", 0, false);
            // Keeps the two low bits, so 5 becomes 1 and -1 becomes 3.
            rotation &= 3;

            // DefaultCursor shows only when no tile cursor matched the ID.
            DefaultCursor.SetActive(!_SetCursor(TileID, rotation));
            SpawnCursor.SetActive(false);
        }

        private bool _SetCursor(string TileID, int rotation)
        {
            if (DictCursor == null) return false;

            if (!DictCursor.ContainsKey(TileID))
            {
                foreach (var cursor in this.DictCursor)
                {
                    cursor.Value.SetActive(false);
                }
                return false;
            }

            foreach (var cursor in this.DictCursor)
            {
                // A single pass shows the match and hides every other cursor.
                cursor.Value.SetActive(cursor.Key == TileID);
                if (cursor.Key == TileID)
                {
                    // Sets a world-space yaw; for example, rotation 3 gives 270 degrees regardless
                    // of the parent's rotation.
                    cursor.Value.transform.eulerAngles = new Vector3(0, rotation * 90, 0);
                }
            }

            return true;
        }

        public void SetAddition(string additionID, int rotation, bool valid = true)
        {
            _SetCursor("NotFound", 0);
            rotation &= 3;

            DefaultCursor.SetActive(!_SetAddition(additionID, rotation, valid));
            SpawnCursor.SetActive(false);
        }

        private bool _SetAddition(string additionID, int rotation, bool valid)
        {
            if (DictAdditionCursor == null) return false;

            if (!DictAdditionCursor.ContainsKey(additionID))
            {
                foreach (var cursor in this.DictAdditionCursor)
                {
                    cursor.Value.SetActive(false);
                }
                return false;
            }

            foreach (var cursor in this.DictAdditionCursor)
            {
                cursor.Value.SetActive(cursor.Key == additionID);
                if (cursor.Key == additionID)
                {
                    cursor.Value.transform.eulerAngles = new Vector3(0, rotation * 90, 0);
                    // The indexer throws if the ID has no renderer; InitCursor adds both entries
                    // together.
                    var render = DictAdditionCursorRenderer[additionID];
                    // A property block changes the color per renderer without editing the shared
                    // CursorMaterial.
                    var block = new MaterialPropertyBlock();
                    render.GetPropertyBlock(block);
                    if (valid)
                    {
                        block.SetColor("_EmissionColor", ColorValid);
                    }
                    else
                    {
                        block.SetColor("_EmissionColor", ColorInvalid);
                    }

                    render.SetPropertyBlock(block);
                }
            }
            return true;
        }

        [OnMessage("WM_MAP_EDITOR_RELOAD")]
        public void InitCursor(object w, object l)
        {
            // w must be a TestTiledMapEdit. With no tile set, the method returns before the old
            // cursors are cleared.
            var tileSet = (w as TestTiledMapEdit).TileSet;
            var additionSet = (w as TestTiledMapEdit).AdditionSet;
            if (tileSet == null) return;

            // Clearing first lets Add succeed on a reload; a set that repeats an ID would still
            // make Add throw.
            ClearCursor();
            if (DictCursor == null) DictCursor = new Dictionary<string, GameObject>();
            if (DictAdditionCursor == null) DictAdditionCursor = new Dictionary<string, GameObject>();
            if (DictAdditionCursorRenderer == null) DictAdditionCursorRenderer = new Dictionary<string, MeshRenderer>();

            for (int i = 0; i < tileSet.TileCount; i++)
            {
                var go = new GameObject();
                go.name = tileSet[i].TileName;

                var meshFilter = go.AddComponent<MeshFilter>();
                var meshRender = go.AddComponent<MeshRenderer>();
                go.transform.SetParent(this.transform);
                go.transform.localPosition = Vector3.zero;
                // Multiplies the new object's unit scale, giving 1.1 on each axis.
                go.transform.localScale *= 1.1f;

                // Hidden until SetCursor selects it.
                go.SetActive(false);
                var tileObj = tileSet[i].TileGameObject;
                DictCursor.Add(tileSet[i].TileID, go);
                var newMesh = GetCombinedMeshFromGameObject(tileObj);

                meshFilter.mesh = newMesh;
                meshRender.sharedMaterial = CursorMaterial;
                // The built-in Ignore Raycast layer is skipped by raycasts that use the default
                // mask.
                meshRender.gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
            }

            if (additionSet == null)
            {
                return;
            }

            for (int i = 0; i < additionSet.AdditionCount; i++)
            {
                var go = new GameObject();
                go.name = additionSet[i].AdditionGameObject.name;

                var meshFilter = go.AddComponent<MeshFilter>();
                var meshRender = go.AddComponent<MeshRenderer>();
                go.transform.SetParent(this.transform);
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale *= 1.1f;

                if (PrefabAdditionFloor != null)
                {
                    // The set keeps one floor marker per distinct x0z() of the child tiles'
                    // offsets.
                    var set = new HashSet<Vector3Int>();
                    foreach (var item in additionSet[i].ListChildTiles)
                    {
                        set.Add(item.LocalOffset.x0z());
                    }
                    foreach (var pos in set)
                    {
                        var indicator = GameObject.Instantiate(PrefabAdditionFloor, go.transform);
                        indicator.transform.localPosition = GameUtility.GridIndex2PositionV3(pos);
                        indicator.SetActive(true);
                    }
                }

                if (additionSet[i].AdditionCursorIndicator != null)
                {
                    var cursors = Instantiate(additionSet[i].AdditionCursorIndicator, go.transform);
                    cursors.SetActive(true);
                }

                go.SetActive(false);
                var tileObj = additionSet[i].AdditionGameObject;
                DictAdditionCursor.Add(additionSet[i].AdditionID, go);
                // Stored under the same key as the cursor so that _SetAddition can find its
                // renderer.
                DictAdditionCursorRenderer.Add(additionSet[i].AdditionID, meshRender);
                var newMesh = GetCombinedMeshFromGameObject(tileObj);

                meshFilter.mesh = newMesh;
                meshRender.sharedMaterial = CursorMaterial;
                meshRender.gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
            }
        }

        Mesh GetCombinedMeshFromGameObject(GameObject go)
        {
            // Only parts on layers the main camera draws are merged. For example, layer 8 is
            // tested against bit 256 of the culling mask.
            var layerMask = Camera.main.cullingMask;
            MeshFilter[] meshFilters = go.GetComponentsInChildren<MeshFilter>();
            SkinnedMeshRenderer[] skinnedMeshRenderers = go.GetComponentsInChildren<SkinnedMeshRenderer>();
            
            CombineInstance[] combine = new CombineInstance[meshFilters.Length
                + skinnedMeshRenderers.Length];
            // Each part's matrix is made relative to the prefab root, so the merged mesh sits at
            // the cursor's local origin.
            Matrix4x4 meshTargetInvMatrix = go.transform.worldToLocalMatrix;

            for (int i = 0; i < meshFilters.Length; i++)
            {
                var filter = meshFilters[i];
                if (0 != ((1 << filter.gameObject.layer) & layerMask))
                {
                    combine[i].mesh = filter.sharedMesh;
                    combine[i].transform = meshTargetInvMatrix * filter.transform.localToWorldMatrix;
                }
            }
            for (int i = 0; i < skinnedMeshRenderers.Length; i++)
            {
                var skinnedMeshRenderer = skinnedMeshRenderers[i];
                if (0 != ((1 << skinnedMeshRenderer.gameObject.layer) & layerMask))
                {
                    // Skinned parts fill the array after all mesh-filter entries.
                    combine[i + meshFilters.Length].mesh = skinnedMeshRenderer.sharedMesh;
                    combine[i + meshFilters.Length].transform =
                        meshTargetInvMatrix * skinnedMeshRenderer.transform.localToWorldMatrix;
                }
            }

            var newMesh = new Mesh() { name = "Combined Mesh" };
            newMesh.CombineMeshes(combine);
            return newMesh;
        }

        void ClearCursor()
        {
            if (DictCursor != null)
            {
                foreach (var item in DictCursor)
                {
                    Destroy(item.Value);
                }
                DictCursor.Clear();
            }

            if (DictAdditionCursor != null)
            {
                foreach (var item in DictAdditionCursor)
                {
                    Destroy(item.Value);
                }
                DictAdditionCursor.Clear();
            }

            // The renderers live on the destroyed cursor objects, so this dictionary is only
            // emptied.
            DictAdditionCursorRenderer.Clear();
        }
    }
}
