/*
 * Describes one network map as read from JSON by JsonUtility. After deserialization, the callback
 * turns the MapType string into NetworkMapType, makes the team sizes agree with the player count,
 * and indexes the localizations by language key for LocalizedMapName and LocalizedMapDesc.
 * NonSerialized fields such as Profile and SpriteMapPreview are filled afterwards by
 * MapInfoMgr.LoadOfficialMaps. The team helpers read PlayerCountInEachTeam, which the callback
 * always leaves non-null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mivador.Unit;
using UnityEngine;

namespace Mivador;

[Serializable]
public class Network_MapInfo_Json : ISerializationCallbackReceiver
{
	[Serializable]
	public class LocalizationInfo
	{
		[MivadorRename("语种")]
		public string Key;

		[MivadorRename("地图名")]
		public string Name;

		[Header("地图描述信息")]
		[TextArea]
		public string Desc;
	}

	[NonSerialized]
	public MenuLevelSelectProfile Profile;

	public string InfoID = "";

	public string SceneID = "";

	public string MapNameLocalizationID = "";

	public string MapDescriptionLocalizationID = "";

	public int MaxPlayerCount = 2;

	[SerializeField]
	public int TeamCount = 1;

	[NonSerialized]
	public bool OfficialMap = true;

	public LocalizationInfo[] Localizations;

	public string MapPreview;

	[NonSerialized]
	public Sprite SpriteMapPreview;

	public string MapType;

	[NonSerialized]
	public NetworkMapTypeEnum NetworkMapType;

	public int[] PlayerCountInEachTeam;

	public bool DisablePlayerColorSetting;

	public bool AllTeamsDisplayedTogether;

	public TroopColorDataJson[] PlayerColorSetting;

	public TroopColorDataJson[] ComputerColorSetting;

	/// <summary>
	/// Filled only in OnAfterDeserialize; it stays empty for instances built with new, so their
	/// localized properties fall back to the IDs.
	/// </summary>
	private readonly Dictionary<string, LocalizationInfo> m_dictLocalization = new Dictionary<string, LocalizationInfo>();

	public void UpdateColorSetting()
	{
		// Without a current TroopColorMgr there is nothing to configure.
		if (null == CurrentBaseT<TroopColorMgr>.current)
		{
			return;
		}
		// Player colours replace the manager's list only when the map lists some. Computer colours
		// are applied only inside this branch, so a map that has computer colours but no player
		// colours gets the defaults instead.
		if (PlayerColorSetting != null && PlayerColorSetting.Length != 0)
		{
			CurrentBaseT<TroopColorMgr>.current.ListColorData.Clear();
			foreach (TroopColorDataJson item in PlayerColorSetting)
			{
				CurrentBaseT<TroopColorMgr>.current.ListColorData.Add(item);
			}
			if (ComputerColorSetting != null && ComputerColorSetting.Length != 0)
			{
				TroopColorMgr.NetworkListComputerColorData = new List<TroopColorData>();
				foreach (TroopColorDataJson item in ComputerColorSetting)
				{
					TroopColorMgr.NetworkListComputerColorData.Add(item);
				}
			}
		}
		else
		{
			CurrentBaseT<TroopColorMgr>.current.ResetToDefaultColorSetting();
		}
	}

	public int GetTeamCount()
	{
		// Clamped so callers can divide and loop by it; a zero or negative TeamCount counts as 1.
		return Mathf.Max(1, TeamCount);
	}

	public int MaxPlayerCountinTeam(int teamIndex)
	{
		// An out-of-range team index gives 0 players rather than throwing.
		if (teamIndex >= 0 && teamIndex < PlayerCountInEachTeam.Length)
		{
			return PlayerCountInEachTeam[teamIndex];
		}
		return 0;
	}

	/// <summary>
	/// Walks the teams, adding up their sizes until the player index falls inside one. With sizes
	/// [2, 3], player 3 is past team 0 (size 2) but below 2+3, so team 1 is returned. An index past
	/// the total gives defaultValue. PlayerCountInEachTeam must have at least GetTeamCount entries.
	/// </summary>
	public int TeamIndexByPlayerIndex(int playerIndex, int defaultValue = 0)
	{
		int teamCount = GetTeamCount();
		int playersBefore = 0;
		for (int i = 0; i < teamCount; i++)
		{
			if (playerIndex < PlayerCountInEachTeam[i] + playersBefore)
			{
				return i;
			}
			playersBefore += PlayerCountInEachTeam[i];
		}
		return defaultValue;
	}

	void ISerializationCallbackReceiver.OnBeforeSerialize()
	{
	}

	public string LocalizedMapName
	{
		get
		{
			try
			{
				// The key is the current LocalizeUtil.Suffix; a missing entry or any exception
				// falls back to the raw MapNameLocalizationID.
				if (m_dictLocalization.TryGetValue(LocalizeUtil.Suffix, out var value))
				{
					return value.Name;
				}
			}
			catch
			{
			}
			return MapNameLocalizationID;
		}
	}

	public string LocalizedMapDesc
	{
		get
		{
			try
			{
				if (m_dictLocalization.TryGetValue(LocalizeUtil.Suffix, out var value))
				{
					return value.Desc;
				}
			}
			catch
			{
			}
			return MapDescriptionLocalizationID;
		}
	}

	void ISerializationCallbackReceiver.OnAfterDeserialize()
	{
		m_dictLocalization.Clear();
		// The parse ignores case; a missing or unknown MapType yields Unknown, which
		// LoadOfficialMaps rejects.
		if (!Enum.TryParse<NetworkMapTypeEnum>(MapType, ignoreCase: true, out NetworkMapType))
		{
			NetworkMapType = NetworkMapTypeEnum.Unknown;
		}
		// Without explicit team sizes, players are split evenly with at least 1 per team, so
		// MaxPlayerCount 5 and TeamCount 2 give [2, 2], and MaxPlayerCount stays 5.
		if (PlayerCountInEachTeam == null)
		{
			int teamCount = GetTeamCount();
			PlayerCountInEachTeam = new int[teamCount];
			for (int i = 0; i < teamCount; i++)
			{
				PlayerCountInEachTeam[i] = Mathf.Max(1, MaxPlayerCount / teamCount);
			}
		}
		else
		{
			// With explicit team sizes, MaxPlayerCount is recomputed as their sum, so [2, 3] gives
			// 5 whatever the JSON said.
			MaxPlayerCount = 0;
			foreach (int playerCount in PlayerCountInEachTeam)
			{
				MaxPlayerCount += playerCount;
			}
		}
		if (Localizations == null)
		{
			return;
		}
		foreach (LocalizationInfo localizationInfo in Localizations)
		{
			// Entries without a key are skipped; when a key repeats, the last entry is kept.
			if (localizationInfo != null && !string.IsNullOrEmpty(localizationInfo.Key))
			{
				m_dictLocalization[localizationInfo.Key] = localizationInfo;
			}
		}
	}
}
