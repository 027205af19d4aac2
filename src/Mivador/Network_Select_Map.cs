/*
 * Runs the create-game map picker. Awake loads all official maps once; they are then filtered by
 * the chosen map-type tab, the official tab, the search text and an optional allow-list, and the
 * filtered list goes to Network_MapList. Picking an entry sets the current map and the details
 * panel, and any filter change clears them. Confirm passes the map, the hashed password and the
 * observer choice to the room page, which is told to create the room.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Mivador;

public class Network_Select_Map : MonoBehaviourPunCallbacks
{
	/// <summary>
	/// An allow-list of map info IDs, compared in lower case.
	/// </summary>
	public class ValidMapList
	{
		public bool Enable;

		public string[] MapFileNameList;

		protected HashSet<string> strings = new HashSet<string>();

		public void Init()
		{
			// Only an enabled list is filled; otherwise the set stays empty.
			if (!Enable)
			{
				return;
			}
			foreach (string item in MapFileNameList)
			{
				strings.Add(item.ToLower());
			}
		}

		public bool IsValid(string key)
		{
			// An empty set accepts every key, so the list filters nothing until Init has added
			// names.
			if (strings.Count == 0)
			{
				return true;
			}
			return strings.Contains(key.ToLower());
		}
	}

	protected List<Network_MapInfo_Json> MapsAll = new List<Network_MapInfo_Json>();

	protected List<Network_MapInfo_Json> MapsFiltered = new List<Network_MapInfo_Json>();

	public GameObject PrePage;

	public GameObject NextPage;

	public Button BtnConfirm;

	public Button BtnGoBack;

	public Toggle AllowObserver;

	[HideInInspector]
	public string m_StrMapNameFilter;

	public Network_SearchButton SearchButton;

	[HideInInspector]
	public InputField SearchField;

	[SerializeField]
	private Network_UI_Map_DetailInfo Detail;

	[SerializeField]
	private ToggleGroup TGMapType;

	[SerializeField]
	private ToggleGroup TGOfficialMap;

	[SerializeField]
	private List<Toggle> ListToggleMapType;

	[SerializeField]
	private List<Toggle> ListToggleOfficialMap;

	/// <summary>
	/// Indexed by the Network_Toggle_Index value of the map-type toggles, so those indexes must
	/// stay within 0–2.
	/// </summary>
	private NetworkMapTypeEnum[] MapTypes = new NetworkMapTypeEnum[3]
	{
		NetworkMapTypeEnum.Coop,
		NetworkMapTypeEnum.Campaign,
		NetworkMapTypeEnum.PVP
	};

	/// <summary>
	/// Indexed the same way by the official-map toggles: 0 selects official maps and 1 selects
	/// non-official ones.
	/// </summary>
	private bool[] OfficialMapArray = new bool[2] { true, false };

	private int m_mapTypeIndex;

	private int m_mapOfficialMapIndex;

	private Network_MapInfo_Json m_CurMapInfo;

	public Network_MapList UIMapList;

	public InputField InputFieldPassword;

	private static ValidMapList m_validMapList;

	protected void Awake()
	{
		// Shared by all instances; it is created with Enable false and no names, so every map
		// passes IsValid.
		if (m_validMapList == null)
		{
			try
			{
				m_validMapList = new ValidMapList();
			}
			catch
			{
				m_validMapList = new ValidMapList();
			}
		}
		LoadMaps();
		foreach (Toggle item in ListToggleMapType)
		{
			// The local copy gives each listener its own toggle.
			Toggle tog = item;
			tog.onValueChanged.AddListener(delegate(bool isOn)
			{
				if (isOn)
				{
					m_mapTypeIndex = tog.GetComponent<Network_Toggle_Index>().Index;
					RefreshMapListUI();
					AudioMgr.CriPlayUISound("UI_Common", "UI_Common_Click_2D", false);
				}
			});
		}
		foreach (Toggle item in ListToggleOfficialMap)
		{
			Toggle tog = item;
			tog.onValueChanged.AddListener(delegate(bool isOn)
			{
				if (isOn)
				{
					m_mapOfficialMapIndex = tog.GetComponent<Network_Toggle_Index>().Index;
					RefreshMapListUI();
					AudioMgr.CriPlayUISound("UI_Common", "UI_Common_Click_2D", false);
				}
			});
		}
		UIMapList.OnValueChanged += delegate(int index)
		{
			// The list reports a position in MapsFiltered; a position out of range clears the
			// current map and the detail panel.
			if (index >= 0 && index < MapsFiltered.Count)
			{
				Detail.UpdateUI(MapsFiltered[index]);
				m_CurMapInfo = MapsFiltered[index];
			}
			else
			{
				Detail.UpdateUI(null);
				m_CurMapInfo = null;
			}
		};
		SearchField.onValueChanged.AddListener(delegate(string newPattern)
		{
			m_StrMapNameFilter = newPattern;
			RefreshMapListUI();
		});
		BtnConfirm.onClick.AddListener(delegate
		{
			if (Singleton<SWSNetworkManager>.shared.CanCreateRoom && m_CurMapInfo != null)
			{
				base.gameObject.SetActive(value: false);
				Network_Room component = NextPage.GetComponent<Network_Room>();
				if (null != component)
				{
					component.ShouldCreateRoom = true;
					component.MapInfo = m_CurMapInfo;
					// An empty password stays empty; otherwise only its MD5 hash is handed over,
					// while the plain text is copied into the room page's own field.
					component.PasswordEncrypted = (string.IsNullOrEmpty(InputFieldPassword.text) ? "" : NetworkLobby.CalculateMD5Hash(InputFieldPassword.text));
					component.InputFieldPasswordInRoom.text = InputFieldPassword.text;
					if (AllowObserver != null)
					{
						component.AllowObserver = AllowObserver.isOn;
					}
				}
				NextPage.SetActive(value: true);
			}
		});
		BtnGoBack.onClick.AddListener(delegate
		{
			GoBackPreviousPage();
		});
	}

	public override void OnEnable()
	{
		base.OnEnable();
		InputFieldPassword.text = "";
	}

	private void LoadMaps()
	{
		LoadOfficialMaps();
		RefreshMapListUI();
	}

	private void LoadOfficialMaps()
	{
		MapsAll.Clear();
		MapInfoMgr.LoadOfficialMaps(MapsAll);
	}

	protected void Update()
	{
		// Escape is ignored while the search button's fade-in flag is set.
		if (Input.GetKeyDown(KeyCode.Escape) && !SearchButton.m_isfadein)
		{
			GoBackPreviousPage();
		}
		// Confirm and the password field, which is hidden by zero scale, are usable only while a
		// map is chosen.
		BtnConfirm.interactable = m_CurMapInfo != null;
		InputFieldPassword.transform.localScale = ((m_CurMapInfo == null) ? Vector3.zero : Vector3.one);
	}

	protected void GoBackPreviousPage()
	{
		base.gameObject.SetActive(value: false);
		PrePage.SetActive(value: true);
	}

	protected void RefreshMapListUI()
	{
		// Any filter change drops the current choice, because that map may no longer be in the
		// list.
		m_CurMapInfo = null;
		NetworkMapTypeEnum networkMapTypeEnum = MapTypes[m_mapTypeIndex];
		bool officialMap = OfficialMapArray[m_mapOfficialMapIndex];
		MapsFiltered.Clear();
		foreach (Network_MapInfo_Json item in MapsAll)
		{
			if (item.NetworkMapType != networkMapTypeEnum || item.OfficialMap != officialMap)
			{
				continue;
			}
			string localizedMapName = item.LocalizedMapName;
			// The name match is a case-insensitive substring test on the localized name, and an
			// empty filter matches every map.
			if ((string.IsNullOrEmpty(m_StrMapNameFilter) || localizedMapName.ToLower().Contains(m_StrMapNameFilter.ToLower())) && (m_validMapList == null || m_validMapList.IsValid(item.InfoID)))
			{
				MapsFiltered.Add(item);
			}
		}
		UIMapList.UpdateContent(MapsFiltered);
		Detail.UpdateUI(m_CurMapInfo);
	}

	public override void OnDisconnected(DisconnectCause cause)
	{
		GoBackPreviousPage();
	}
}
