/*
 * Top menu of the online mode. Enabling it switches Photon to online play, sets multiplayer mode
 * and connects to the lobby with retry, and Update keeps Create and Join usable only while in the
 * lobby. The Create and Join buttons hide this scene root and activate their pages. Return
 * disconnects, resets the network state and loads the main menu scene.
 */
using ExitGames.Client.Photon;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Mivador;

public class UI_NetworkScene_GameMode_Selection : MonoBehaviourPunCallbacks
{
	[SerializeField]
	private string MainMenuSceneName;

	[SerializeField]
	private RectTransform SceneRootTransform;

	[SerializeField]
	private Button BtnCreateGame;

	[SerializeField]
	private Button BtnJoinGame;

	[SerializeField]
	private Button BtnQuickMatch;

	[SerializeField]
	private Button BtnReturn;

	[SerializeField]
	private NetworkLobby Network_Lobby;

	[SerializeField]
	private GameObject NextPage;

	[SerializeField]
	private GameObject JoinRoomPage;

	[SerializeField]
	private GameObject RoomListPage;

	private void Awake()
	{
		// Falls back to this object's own RectTransform when no root is assigned.
		if (null == SceneRootTransform)
		{
			SceneRootTransform = GetComponent<RectTransform>();
		}
		JsonUtility.ToJson(new Network_MapInfo_Json(), prettyPrint: true);
		BtnJoinGame.onClick.AddListener(delegate
		{
			ShowScene(show: false);
			RoomListPage.SetActive(value: true);
		});
	}

	public override void OnEnable()
	{
		base.OnEnable();
		if (null != EventSystem.current)
		{
			// Clears any UI selection carried over from the previous page.
			EventSystem.current.SetSelectedGameObject(null);
		}
		PhotonNetwork.OfflineMode = false;
		Singleton<SWSNetworkManager>.shared.PlayMode = SWSNetworkManager.NetworkPlayMode.MultiPlayers;
		Network_Lobby.RetryWhenDisconnected = true;
		Network_Lobby.NetworkConnectToServer();
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			OnBtnClick_Return();
		}
		// Runs every frame, so Create and Join follow the lobby connection state; Quick Match and
		// Return are not touched here.
		EnableInteractable(PhotonNetwork.InLobby);
	}

	private void ShowScene(bool show)
	{
		SceneRootTransform.gameObject.SetActive(show);
	}

	public void OnBtnClick_Return()
	{
		// Retry is turned off before disconnecting, so the lobby does not reconnect while the
		// player is leaving.
		Network_Lobby.RetryWhenDisconnected = false;
		BtnCreateGame.interactable = false;
		BtnJoinGame.interactable = false;
		BtnQuickMatch.interactable = false;
		BtnReturn.interactable = false;
		// The static network colour lists outlive the scene, so they are reset before returning to
		// single player.
		Unit.TroopColorMgr.NetworkListColorData = null;
		Unit.TroopColorMgr.NetworkListComputerColorData = null;
		Network_Lobby.DropdownServerList.SetEnabled(false);
		Network_Lobby.NetworkDisconnect();
		Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID = 0;
		Singleton<SWSNetworkManager>.shared.PlayMode = SWSNetworkManager.NetworkPlayMode.SinglePlayer;
		SceneManager.LoadScene(MainMenuSceneName);
	}

	public void OnBtnClick_CreateGame()
	{
		ShowScene(show: false);
		NextPage.SetActive(value: true);
	}

	public void OnBtnClick_JoinGame()
	{
		ShowScene(show: false);
	}

	public void OnBtnClick_QuickMatch()
	{
		ShowScene(show: false);
	}

	private void EnableInteractable(bool enabled)
	{
		BtnCreateGame.interactable = enabled;
		BtnJoinGame.interactable = enabled;
	}

	public override void OnJoinedLobby()
	{
		EnableInteractable(enabled: true);
		// Reaching the lobby while still in a room leaves that room.
		if (PhotonNetwork.InRoom)
		{
			PhotonNetwork.LeaveRoom();
		}
	}
}
