namespace Mivador
{
	using System;
	using Photon.Pun;
	using Photon.Realtime;
	using Rewired.UI.ControlMapper;
	using UnityEngine;
	using UnityEngine.UI;
	using static TroopTeamMgr;

	/// <summary>
	/// One team block in the room screen: it owns the parent transform for player rows and its own
	/// title text.
	/// </summary>
	public class Network_Team : MonoBehaviour
	{
		/// <summary>
		/// Stays -1 until assigned; RefreshUI shows it one-based, so index 0 reads as "Team 1".
		/// </summary>
		private Int32 m_teamIndex = -1;
		public bool ObserverTeam { get; set; }

		/// <summary>
		/// Re-parenting can carry over a scale from the old parent, so the scale is reset to keep
		/// rows at their designed size.
		/// </summary>
		public void AddPlayerUIItem(GameObject go)
		{
			go.transform.SetParent(RootPlayerList);
			go.transform.localScale = Vector3.one;
		}

		public Int32 TeamIndex { get => m_teamIndex; set => m_teamIndex = value; }

		/// <summary>
		/// The observer title is always shown; a numbered team title shows only in the
		/// several-teams layout.
		/// </summary>
		public void RefreshUI()
        {
			if (ObserverTeam)
            {
				TeamTitle.text = Singleton<SWSNetworkManager>.shared.Localized("MP.Room.Observer");
				TeamTitle.gameObject.SetActive(true);
			}
			else
            {
				TeamTitle.text = $"{Singleton<SWSNetworkManager>.shared.Localized("MP.Room.Team")} {m_teamIndex + 1}";
				TeamTitle.gameObject.SetActive(TeamUIMode == Network_Team_UIEnum.SeveralTeamsUI);
			}
        }

		/// <summary>
		/// Static, so every team block shares one layout mode; set it before calling RefreshUI.
		/// </summary>
		public static Network_Team_UIEnum TeamUIMode = Network_Team_UIEnum.OneTeamUI;
		[SerializeField] private RectTransform RootPlayerList = null;
		[SerializeField] private Text TeamTitle = null;
	}
}
