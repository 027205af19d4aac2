/*
 * Builds a lookup of official network maps. InitDataAfterInstance fills m_officialMaps through
 * LoadOfficialMaps and indexes the maps by SceneID, and the string indexer reads from that index.
 * LoadOfficialMaps is static, so other pages can fill their own lists from the same resource
 * folder.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador;

public class MapInfoMgr : Share<MapInfoMgr>
{
	private readonly List<Network_MapInfo_Json> m_officialMaps = new List<Network_MapInfo_Json>();

	private readonly Dictionary<string, Network_MapInfo_Json> m_dict = new Dictionary<string, Network_MapInfo_Json>();

	private MapInfoMgr()
	{
	}

	protected override void InitDataAfterInstance()
	{
		LoadOfficialMaps(m_officialMaps);
		foreach (Network_MapInfo_Json officialMap in m_officialMaps)
		{
			// Maps that share a SceneID overwrite each other here, so the last one loaded wins the
			// lookup while all of them stay in m_officialMaps.
			m_dict[officialMap.SceneID] = officialMap;
		}
	}

	public Network_MapInfo_Json this[string name]
	{
		get
		{
			// A miss returns a fresh blank Network_MapInfo_Json rather than null, so callers never
			// get null back.
			if (!m_dict.TryGetValue(name, out var value))
			{
				return new Network_MapInfo_Json();
			}
			return value;
		}
	}

	public static void LoadOfficialMaps(List<Network_MapInfo_Json> mapsList)
	{
		string folder = "Network/Official/";
		// Each text asset is one map definition; if it fails to parse, the error is logged and
		// that asset is skipped.
		foreach (TextAsset textAsset in Resources.LoadAll<TextAsset>(folder).EmptyIfNull())
		{
			Network_MapInfo_Json network_MapInfo_Json = null;
			try
			{
				network_MapInfo_Json = JsonUtility.FromJson<Network_MapInfo_Json>(textAsset.text);
			}
			catch (Exception ex)
			{
				Debug.LogError("faild to parse map info: " + textAsset.text + "\n" + ex.Message);
			}
			// Maps whose MapType did not parse, which leaves it Unknown, are dropped here.
			if (network_MapInfo_Json != null && network_MapInfo_Json.NetworkMapType != NetworkMapTypeEnum.Unknown)
			{
				network_MapInfo_Json.SpriteMapPreview = Resources.Load<Sprite>(folder + network_MapInfo_Json.MapPreview);
				// InfoID and the profile key both come from the asset name, not from SceneID;
				// Profile is null when MapProfileMgr has no entry for that name.
				network_MapInfo_Json.InfoID = textAsset.name;
				network_MapInfo_Json.Profile = Share<MapProfileMgr>.shared[textAsset.name];
				mapsList.Add(network_MapInfo_Json);
			}
		}
	}
}
