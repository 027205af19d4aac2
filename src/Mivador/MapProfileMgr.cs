/*
 * Loads level-select profiles from two resource folders when the instance is created, filling a
 * list and a LevelID-keyed dictionary that the indexer reads; MapInfoMgr attaches these profiles
 * to maps by asset name.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador;

public class MapProfileMgr : Share<MapProfileMgr>
{
	private readonly List<MenuLevelSelectProfile> m_list = new List<MenuLevelSelectProfile>();

	private readonly Dictionary<string, MenuLevelSelectProfile> m_dict = new Dictionary<string, MenuLevelSelectProfile>();

	private MapProfileMgr()
	{
	}

	protected override void InitDataAfterInstance()
	{
		LoadProfiles(m_list, m_dict);
	}

	public static void LoadProfiles(List<MenuLevelSelectProfile> mapsList, Dictionary<string, MenuLevelSelectProfile> dict)
	{
		List<string> folders = new List<string>();
		folders.Add("Network/Official/Profile/");
		folders.Add("Network/Profile/");
		List<MenuLevelSelectProfile> profiles = new List<MenuLevelSelectProfile>();
		// The official folder is loaded first, so a profile in Network/Profile/ with the same
		// LevelID replaces the official one in the dictionary, while both stay in the list.
		foreach (string folder in folders)
		{
			profiles.AddRange(Resources.LoadAll<MenuLevelSelectProfile>(folder));
		}
		foreach (MenuLevelSelectProfile item in profiles.EmptyIfNull())
		{
			// Profiles without a LevelID cannot be looked up, so they are skipped.
			if (!string.IsNullOrEmpty(item.LevelID))
			{
				mapsList.Add(item);
				dict[item.LevelID] = item;
			}
		}
	}

	public MenuLevelSelectProfile this[string levelID]
	{
		get
		{
			// Unlike MapInfoMgr, a miss here returns null.
			if (!m_dict.TryGetValue(levelID, out var value))
			{
				return null;
			}
			return value;
		}
	}
}
