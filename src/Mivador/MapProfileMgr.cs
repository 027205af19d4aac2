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
		List<string> list = new List<string>();
		list.Add("Network/Official/Profile/");
		list.Add("Network/Profile/");
		List<MenuLevelSelectProfile> list3 = new List<MenuLevelSelectProfile>();
		foreach (string item2 in list)
		{
			list3.AddRange(Resources.LoadAll<MenuLevelSelectProfile>(item2));
		}
		foreach (MenuLevelSelectProfile item in list3.EmptyIfNull())
		{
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
			if (!m_dict.TryGetValue(levelID, out var value))
			{
				return null;
			}
			return value;
		}
	}
}
