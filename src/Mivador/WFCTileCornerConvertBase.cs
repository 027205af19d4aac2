/*
 * Merges a tile's child meshes and checks its diagonal neighbours in a flat grid. GetCornerStat
 * turns a corner bit and the tile's own yaw into a diagonal cell, then reports whether that cell's
 * tile ID contains any keyword. Subclasses override the empty AdjustTile hooks to act on those
 * answers. Start merges meshes once, per material, when the current global settings ask for it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
	public class WFCTileCornerConvertBase : MonoBehaviour
	{
		public List<string> ListAdjacentKeyWord;
		/// <summary>
		/// Set after the first merge, so repeated CombineMesh calls do nothing.
		/// </summary>
		protected bool _Combined;
		/// <summary>
		/// GetCornerStat adds 90 degrees for each right shift needed to bring the corner bit down
		/// to 1. So SW gives 0, NW gives 90, NE gives 180 and SE gives 270, before the tile's yaw
		/// is added.
		/// </summary>
		protected const int NE = 0b_0100;

		protected const int NW = 0b_0010;

		protected const int SE = 0b_1000;

		protected const int SW = 0b_0001;

		protected bool GetCornerStat(List<WFCTileSetMixer> data, Vector3Int pos, Vector3Int size, int corner)
		{
			int rot = 0;
			while (corner > 1)
			{
				rot += 90;
				corner >>= 1;
			}

			rot += Mathf.FloorToInt(data[pos.x + pos.z * size.x].CollapsedGO.transform.localRotation.eulerAngles.y);
			rot %= 360;

			// Example: rot 0 picks offset (-1,-1), rot 90 picks (-1,+1), rot 180 picks (+1,+1) and
			// rot 270 picks (+1,-1). For dz, 270+91 wraps to 1, which gives -1. The grid index is
			// x + z*size.x.
			var dx = rot > 120 ? 1 : -1;
			var dz = (rot + 90 + 1) % 360 > 120 ? 1 : -1;
			pos.x += dx;
			pos.z += dz;

			// A diagonal cell that falls outside the grid counts as no match instead of indexing
			// past the list.
			if (pos.x < 0 || pos.z < 0)
			{
				return false;
			}

			if (pos.z > size.z - 1 || pos.x > size.x - 1)
			{
				return false;
			}

			// Each keyword is lowercased before an ordinal Contains, so it only matches lowercase
			// text in the ID. An empty keyword list gives false.
			foreach (var key in ListAdjacentKeyWord)
			{
				if (data[pos.x + pos.z * size.x].CollapseTileInfo.Tile.TileID.Contains(key.ToLower()))
					return true;
			}

			return false;
		}


		/// <summary>
		/// Same lookup over saved data, reading TileID directly from each entry.
		/// </summary>
		protected bool GetCornerStat(List<TileSaveData> data, Vector3Int pos, Vector3Int size, int corner)
		{
			int rot = 0;
			while (corner > 1)
			{
				rot += 90;
				corner >>= 1;
			}

			rot += Mathf.FloorToInt(data[pos.x + pos.z * size.x].CollapsedGO.transform.localRotation.eulerAngles.y);
			rot %= 360;

			var dx = rot > 120 ? 1 : -1;
			var dz = (rot + 90 + 1) % 360 > 120 ? 1 : -1;
			pos.x += dx;
			pos.z += dz;

			if (pos.x < 0 || pos.z < 0)
			{
				return false;
			}

			if (pos.z > size.z - 1 || pos.x > size.x - 1)
			{
				return false;
			}

			foreach (var key in ListAdjacentKeyWord)
			{
				if (data[pos.x + pos.z * size.x].TileID.Contains(key.ToLower()))
					return true;
			}

			return false;
		}

		public virtual void AdjustTile(List<WFCTileSetMixer> floorData, Vector3Int size, Vector3Int pos)
		{
		}

		public virtual void AdjustTile(List<TileSaveData> floorData, Vector3Int size, Vector3Int pos)
		{
        }

        public void CombineMesh()
        {
            if (_Combined) return;

            CombineMeshByMats();

            _Combined = true;
        }


        public void CombineMeshByMats()
        {
            // The root's own filter is removed so that only children are merged. Merged children
            // are hidden by disabling their renderers, not destroyed.
            var meshFilters = new List<MeshFilter>(GetComponentsInChildren<MeshFilter>());
            meshFilters.Remove(GetComponent<MeshFilter>());

            // Each child's world matrix is premultiplied by this inverse, so combined vertices
            // land in this object's local space and match the new child placed at local zero.
            Matrix4x4 myTransform = transform.worldToLocalMatrix;

            Dictionary<Material, List<MeshFilter>> materialToMesh = new Dictionary<Material, List<MeshFilter>>();
            for (int i = 0; i < meshFilters.Count; i++)
            {
                MeshRenderer meshRenderer = meshFilters[i].GetComponent<MeshRenderer>();

                meshRenderer.enabled = false;

                if (!materialToMesh.ContainsKey(meshRenderer.sharedMaterial))
                {
                    materialToMesh.Add(meshRenderer.sharedMaterial, new List<MeshFilter>());
                }
                materialToMesh[meshRenderer.sharedMaterial].Add(meshFilters[i]);
            }

            foreach (KeyValuePair<Material, List<MeshFilter>> entry in materialToMesh)
            {
                if (entry.Value.Count == 0)
                    continue;

                //使用同一材质的mesh combine
                var combineInstances = new CombineInstance[entry.Value.Count];
                for (int i = 0; i < entry.Value.Count; i++)
                {
                    combineInstances[i].mesh = entry.Value[i].sharedMesh;
                    combineInstances[i].transform = myTransform * entry.Value[i].transform.localToWorldMatrix;
                }

                var goCombinedMesh = new GameObject("Combined mesh");
                goCombinedMesh.transform.SetParent(transform, false);
                goCombinedMesh.transform.localPosition = Vector3.zero;
                goCombinedMesh.transform.localEulerAngles = Vector3.zero;
                var CombinedFilter = goCombinedMesh.AddComponent<MeshFilter>();
                var combinedMesh = new Mesh();
                CombinedFilter.mesh = combinedMesh;
                combinedMesh.CombineMeshes(combineInstances, mergeSubMeshes: true);

                var combinedMeshRenderer = goCombinedMesh.AddComponent<MeshRenderer>();

                combinedMeshRenderer.sharedMaterial = entry.Key;
                goCombinedMesh.isStatic = true;
                goCombinedMesh.layer = LayerMask.NameToLayer("Ground");
            }

        }

        protected void Start()
        {
            if(CurrentBaseT<WFCTileGlobalSettings>.current != null)
            {
                if (CurrentBaseT<WFCTileGlobalSettings>.current.CombineMeshWhenStart)
                {
                    CombineMesh();
                }
            }
        }

    }
}
