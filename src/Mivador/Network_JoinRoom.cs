/*
 * Drives the join-by-ID page. Confirm or the Return key checks the typed room ID against the
 * lobby's known rooms, then checks whether the room can be joined and whether the password
 * matches, and then asks Photon to join. The Photon callbacks then either hand over to the room
 * page with the room's map info or restore the form. Both buttons stay locked from the join
 * request until a callback or OnEnable unlocks them.
 */
using ExitGames.Client.Photon;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Mivador;

public class Network_JoinRoom : MonoBehaviourPunCallbacks
{
	[SerializeField]
	private Button BtnGoBack;

	[SerializeField]
	private Button BtnConfirm;

	[SerializeField]
	private GameObject PrePage;

	[SerializeField]
	private GameObject NextPage;

	[SerializeField]
	private InputField RoomID;

	[SerializeField]
	private InputField RoomPassword;

	[SerializeField]
	private Text TextInfo;

	private void Awake()
	{
		BtnConfirm.onClick.AddListener(delegate
		{
			ProceedToNextPage();
		});
		BtnGoBack.onClick.AddListener(delegate
		{
			GoBack();
		});
	}

	private void ProceedToNextPage()
	{
		// An empty or unknown room ID does nothing, and no message is shown.
		if (!string.IsNullOrEmpty(RoomID.text) && NetworkLobby.current.TryGetRoomInfo(RoomID.text, out var roomItem))
		{
			if (!NetworkLobby.CanJoinRoom(roomItem.RoomInfo))
			{
				TextInfo.text = "加入房间失败";
			}
			else if (!NetworkLobby.IsRoomPasswordMatched(roomItem.RoomInfo, RoomPassword.text))
			{
				TextInfo.text = Singleton<SWSNetworkManager>.shared.Localized("MP.Password.IncorrectPassword");
			}
			else
			{
				// Locking both buttons stops a second join or a page switch from starting while
				// the request is pending; OnJoinRoomFailed unlocks them.
				BtnConfirm.interactable = false;
				BtnGoBack.interactable = false;
				PhotonNetwork.JoinRoom(RoomID.text);
			}
		}
	}

	private void GoBack()
	{
		BtnConfirm.interactable = false;
		BtnGoBack.interactable = false;
		base.gameObject.SetActive(value: false);
		PrePage.SetActive(value: true);
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			GoBack();
			// Clears input for the rest of the frame, so the page that was just re-activated does
			// not also react to this Escape press.
			Input.ResetInputAxes();
		}
		else if (Input.GetKeyDown(KeyCode.Return))
		{
			ProceedToNextPage();
		}
	}

	public override void OnEnable()
	{
		base.OnEnable();
		BtnConfirm.interactable = true;
		BtnGoBack.interactable = true;
		TextInfo.text = "";
	}

	public override void OnJoinedRoom()
	{
		Network_Room component = NextPage.GetComponent<Network_Room>();
		// Tells the room page that it joined an existing room rather than creating one.
		component.ShouldCreateRoom = false;
		// The map is identified by the room's SceneID custom property; MapInfoMgr returns a blank
		// map info if that ID is not known locally.
		PhotonNetwork.CurrentRoom.CustomProperties.TryGetValue("SceneID", out var value);
		component.MapInfo = Share<MapInfoMgr>.shared[(string)value];
		Singleton<SWSNetworkManager>.shared.CurMapInfo = component.MapInfo;
		base.gameObject.SetActive(value: false);
		// The next page is activated before its OnJoinedRoom is called, so that page's setup runs
		// on an active object.
		NextPage.SetActive(value: true);
		component.OnJoinedRoom();
	}

	public override void OnJoinRoomFailed(short returnCode, string message)
	{
		BtnConfirm.interactable = true;
		BtnGoBack.interactable = true;
		RoomID.text = "";
		TextInfo.text = "加入房间失败";
	}

	/// <summary>
	/// Losing the connection drops back to the previous page, whatever state this page is in.
	/// </summary>
	public override void OnDisconnected(DisconnectCause cause)
	{
		base.gameObject.SetActive(value: false);
		PrePage.SetActive(value: true);
	}
}
