/*
 * Maps string keys to a NavMesh agent name and a tile size taken from an inspector-edited list. It
 * also holds the layer mask that decides which objects feed local NavMesh builds. The static
 * wrappers read from the current instance and fall back to the defaults below when there is none.
 */
using System;
using System.Collections.Generic;
using Mivador;
using UnityEngine;

public class LocalNavMeshMgr : CurrentBaseT<LocalNavMeshMgr>
{
	public static readonly string _DefaultAgent = "Common";
	public static readonly int _DefaultTileSize = 32;

	[Serializable]
	public class ItemNavMeshTagAgent
	{
		public string Key;
		public string Agent;
		[Range(32, 256)]
		public int TileSize = 32; // 32,64,128,256 tile相当于1格的大小
	}

	/// <summary>
	/// Lookups use List.Find and so take the first entry whose Key matches; a later entry with the
	/// same key is never reached.
	/// </summary>
	public List<ItemNavMeshTagAgent> ListAgents;
	public LayerMask ActiveLayers;

	void Reset()
	{
		// Unity calls Reset when the component is added or reset in the editor, so this only seeds
		// the inspector value.
		ActiveLayers = LayerMask.GetMask("TransparentFX", "Ground");
	}

	public string _GetAgentByKey(string key)
	{
		if (ListAgents != null)
		{
			var item = ListAgents.Find((i) =>
			{
				return i.Key == key;
			});
			if (item != null)
				return item.Agent;
		}
		return _DefaultAgent;
	}

	public LayerMask _GetActiveLayer()
	{
		return ActiveLayers;
	}

	public int _GetTileSizeByKey(string key)
	{
		if (ListAgents != null)
		{
			var item = ListAgents.Find((i) =>
			{
				return i.Key == key;
			});
			if (item != null)
				return item.TileSize;
		}
		return _DefaultTileSize;
	}

	/// <summary>
	/// 返回key对应的Agent
	/// </summary>
	/// <param name="key"></param>
	/// <returns></returns>
	public static string GetAgentByKey(string key)
	{
		if (current == null)
			return _DefaultAgent;
		return current._GetAgentByKey(key);
	}

	/// <summary>
	/// 返回key对应的TileSize
	/// </summary>
	/// <param name="key"></param>
	/// <returns></returns>
	public static int GetTileSizeByKey(string key)
	{
		if (current == null)
			return _DefaultTileSize;
		return current._GetTileSizeByKey(key);
	}

	/// <summary>
	/// 获取生效图层
	/// </summary>
	public static LayerMask GetActiveLayer()
	{
		if (current != null)
			return current._GetActiveLayer();
		// Fallback mask used when no manager instance exists.
		return LayerMask.NameToLayer("Everything");
	}
}
