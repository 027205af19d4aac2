/*
 * Holds the widget references that the statistics controller drives, plus SettleDelay, the
 * real-time wait before an animated statistics screen appears. On Awake it calls
 * MVCConnector.InstantiateMVC. In multiplayer it also hides the Continue, Next and main menu
 * buttons and shows the network main menu button in their place.
 */
using Mivador.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.Game {
public class UI_BattleUI_StatisticView : MonoBehaviour {
	public GameObject RootPanel;
	public GameObjectActiveSwitch SuccessFailure;
	public Animator AnimSuccessFailure;
	public Text TxtDays;
	public Text TxtCoins;
	public Text TxtGears;
	public Text TxtRookies;
	public Button BtnContinue;
	public Button BtnNext;
	public Button BtnMainMenu;
	public Button BtnNetworkMainMenu;
	public Button BtnPreviousPage;
	public Button BtnNextPage;
	public RectTransform RootHeroStatItems;
	public GameObject PrefabHeroStat;

	public GameObject PanelStatistic;
	public GameObject PanelNextLevel;
	public UI_LevelDetailController NextLevelDetail;
	/// <summary>
	/// Button::OnClick無法使用時打開這個繞過
	/// </summary>
	public bool UseListenerInScene = false;
	
	void Awake() {
		MVCConnector.InstantiateMVC(this);

		if (Singleton<SWSNetworkManager>.shared.IsMultiPlayers) {
			BtnNetworkMainMenu.gameObject.SetActive(true);
			BtnContinue.gameObject.SetActive(false);
			BtnNext.gameObject.SetActive(false);
			BtnMainMenu.gameObject.SetActive(false);
		}
	}
	// 結算動畫延遲效果補強
	public float SettleDelay = 5.0f;
}
}
