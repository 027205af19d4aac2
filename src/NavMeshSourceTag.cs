/*
 * Keeps a registry, per key, of the mesh filters, terrains and modifier volumes that feed a local
 * NavMesh build. Each key owns a LocalNavMeshBuilder, created on demand in a static table, whose
 * cache holds the sources. Tagged objects add their components on enable and remove them on
 * disable, then send a rebuild request with their Key. Collect turns one key's cache into
 * NavMeshBuildSource entries.
 */
using System.Collections.Generic;
using Mivador;
using UnityEngine;
using UnityEngine.AI;

public class NavMeshSourceTag : MonoBehaviour
{
	public class NavMeshSourceTagItem
	{
		public Dictionary<string, MeshFilter> dict_m_Meshes = new Dictionary<string, MeshFilter>();
		public Dictionary<string, Terrain> dict_m_Terrains = new Dictionary<string, Terrain>();
		public Dictionary<string, NavMeshModifierVolume> m_dictVolume = new Dictionary<string, NavMeshModifierVolume>();
	}

	public bool IncludeChilds;
	public string Key = "";
	/// <summary>
	/// One builder per formatted key; an entry whose builder was destroyed is replaced on the next
	/// lookup that may create one.
	/// </summary>
	static Dictionary<string, LocalNavMeshBuilder> _dictMeshBuilder = new Dictionary<string, LocalNavMeshBuilder>();

	public string GetSourceTagID(MeshFilter target_filter)
	{
		// An ID combines name, instance ID and Key: an object "Wall" with ID 1234 and Key "A"
		// gives "Wall1234_A". The same component tagged under two keys therefore gets two entries.
		return target_filter.gameObject.name + target_filter.GetInstanceID().ToString() + $"_{Key}";
	}
	public string GetSourceTagID(Terrain target_terrain)
	{
		return target_terrain.gameObject.name + target_terrain.GetInstanceID().ToString() + $"_{Key}";
	}
	public string GetSourceTagID(Component c)
	{
		return c.gameObject.name + c.GetInstanceID().ToString() + $"_{Key}";
	}

	public static void Clear()
	{
		_dictMeshBuilder.Clear();
	}

	public static string FormatKey(string key)
	{
		if (string.IsNullOrEmpty(key))
			key = "Default";
		return key;
	}

	static NavMeshSourceTagItem ItemByKey(string key, bool createIfNotFind = true)
	{
		var builder = BuilderByKey(key, createIfNotFind);
		if (builder == null)
			return null;
		return builder._cache;
	}
	
	static LocalNavMeshBuilder BuilderByKey(string key, bool createIfNotFind = true)
	{
		key = FormatKey(key);
		// The null check also catches a builder that Unity has destroyed, since destroyed objects
		// compare equal to null.
		if (!_dictMeshBuilder.ContainsKey(key) || _dictMeshBuilder[key] == null)
		{
			if (!createIfNotFind)
			{
				return null;
			}

			Debug.Log("Dosen't Contains Key " + key + ", Spawn a LocalNavMeshBuilder for " + key);
			var go = new GameObject();
			// The object stays inactive while the component, cache and table entry are set up, so
			// these exist before the component's Awake and OnEnable run on activation. Key and the
			// size update are set only after activation.
			go.SetActive(false);
			go.name = "LocalNavMeshBuilderObject_" + key;
			var builder = go.AddComponent<LocalNavMeshBuilder>();
			builder._cache = new NavMeshSourceTagItem();
			
			_dictMeshBuilder[key] = builder;
			go.SetActive(true);
			builder.Key = key;
			builder.UpdateBuilderSize();
			return builder;
		}
		return _dictMeshBuilder[key];
	}

	private void Awake()
	{
		// Awake creates the builder so that OnEnable, which runs after it and never creates one,
		// finds a cache. After Clear, OnEnable skips until a builder for the key exists again.
		ItemByKey(Key);
	}

	void OnEnable()
	{
		var item = ItemByKey(Key, false);
		if (item == null) return;
		// Dictionary.Add throws on an ID already present, so each enable must follow the disable
		// that removed the previous entries.
		if (IncludeChilds)
		{
			var layer = LocalNavMeshMgr.GetActiveLayer();
			var filters = GetComponentsInChildren<MeshFilter>();
			foreach (var v in filters)
			{
				// A child passes only if its layer bit is set in the active mask; for example,
				// layer 4 needs bit 16. Volumes are not filtered by layer.
				if (v != null && (layer.value & (1 << v.gameObject.layer)) > 0)
					item.dict_m_Meshes.Add(GetSourceTagID(v), v);
			}
			var terrains = GetComponentsInChildren<Terrain>();
			foreach (var v in terrains)
			{
				if (v != null && (layer.value & (1 << v.gameObject.layer)) > 0)
					item.dict_m_Terrains.Add(GetSourceTagID(v), v);
			}
			var volumes = GetComponentsInChildren<NavMeshModifierVolume>().EmptyIfNull();
			foreach (var v in volumes)
			{
				if (v != null)
					item.m_dictVolume.Add(GetSourceTagID(v), v);
			}
		}
		else
		{
			var meshFilter = GetComponent<MeshFilter>();
			if (meshFilter != null)
				item.dict_m_Meshes.Add(GetSourceTagID(meshFilter), meshFilter);
			Terrain terrain = GetComponent<Terrain>();
			if (terrain != null)
				item.dict_m_Terrains.Add(GetSourceTagID(terrain), terrain);
			var volume = GetComponent<NavMeshModifierVolume>();
			if (null != volume)
			{
				item.m_dictVolume.Add(GetSourceTagID(volume), volume);
			}
		}

        Share<MessageCenter>.shared.SendMessage("WM.UPDATE.LOCALNAVMESH.REQUEST", Key); // 合并请求LocalNavMesh Build, 否则请求如果超出/2， 会立刻执行，页面的时候是加载时会 build 很多次（因为逻辑都在 loading 期间完成的）
	}

	void OnDisable()
	{
        var item = ItemByKey(Key, false);
		if (item == null)
			return;
		
		if (IncludeChilds)
		{
			var layer = LocalNavMeshMgr.GetActiveLayer();
			// Inactive children are included here, unlike in OnEnable. Remove on an absent ID does
			// nothing, so extra matches have no effect.
			var meshFilters = GetComponentsInChildren<MeshFilter>(true);
			foreach (var v in meshFilters)
			{
				if (v != null && (layer.value & (1 << v.gameObject.layer)) > 0)
					item.dict_m_Meshes.Remove(GetSourceTagID(v));
			}
			var terrains = GetComponentsInChildren<Terrain>(true);
			foreach (var v in terrains)
			{
				if (v != null && (layer.value & (1 << v.gameObject.layer)) > 0)
					item.dict_m_Terrains.Remove(GetSourceTagID(v));
			}
			var volumes = GetComponentsInChildren<NavMeshModifierVolume>(true).EmptyIfNull();
			foreach (var v in volumes)
			{
				if (v != null)
					item.m_dictVolume.Remove(GetSourceTagID(v));
			}
		}
		else
		{
			var filter = GetComponent<MeshFilter>();
			if (filter != null)
				item.dict_m_Meshes.Remove(GetSourceTagID(filter));
			Terrain terrain = GetComponent<Terrain>();
			if (terrain != null)
				item.dict_m_Terrains.Remove(GetSourceTagID(terrain));
			var volume = GetComponent<NavMeshModifierVolume>();
			if (null != volume)
			{
				item.m_dictVolume.Remove(GetSourceTagID(volume));
			}
		}
        Share<MessageCenter>.shared.SendMessage("WM.UPDATE.LOCALNAVMESH.REQUEST", Key); // 合并请求LocalNavMesh Build, 否则请求如果超出/2， 会立刻执行，页面的时候是加载时会 build 很多次（因为逻辑都在 loading 期间完成的）
	}

	public static void Collect(ref List<NavMeshBuildSource> sources, string key = "")
	{
		var item = ItemByKey(key, false);
		// The list is cleared first, so a key with no builder yields an empty list rather than
		// stale sources.
		sources.Clear();
		if (item == null)
			return;
		foreach (var v in item.dict_m_Meshes.Values)
		{
			if (v == null) continue;
			var mesh = v.sharedMesh;
			if (mesh == null)
				continue;
			var source = new NavMeshBuildSource
			{
				shape = NavMeshBuildSourceShape.Mesh,
				sourceObject = mesh,
				transform = v.transform.localToWorldMatrix,
				area = 0
			};
			sources.Add(source);
		}
		foreach (var v in item.dict_m_Terrains.Values)
		{
			if (v == null) continue;
			// Terrains take only their position; the transform's rotation and scale are not
			// applied.
			var source = new NavMeshBuildSource
			{
				shape = NavMeshBuildSourceShape.Terrain,
				sourceObject = v.terrainData,
				transform = Matrix4x4.TRS(v.transform.position, Quaternion.identity, Vector3.one),
				area = 0
			};
			sources.Add(source);
		}
		foreach (var v in item.m_dictVolume.Values)
		{
			if (v == null) continue;
			var source = new NavMeshBuildSource
			{
				shape = NavMeshBuildSourceShape.ModifierBox,
			};
			Vector3 scale = v.transform.lossyScale;
			// The box size absorbs the absolute lossy scale, so size (2,1,2) under scale
			// (-3,1,0.5) becomes (6,1,1). The matrix below therefore uses unit scale with the
			// world center and rotation.
			Vector3 size = new Vector3(v.size.x * Mathf.Abs(scale.x), v.size.y * Mathf.Abs(scale.y), v.size.z * Mathf.Abs(scale.z));
			Vector3 center = v.transform.TransformPoint(v.center);
			source.sourceObject = v.transform.gameObject;
			source.transform = Matrix4x4.TRS(center, v.transform.rotation, Vector3.one);
			source.area = v.area;
			source.size = size;
			sources.Add(source);
		}
	}
}
