/*
 * One level button in the level list. Init fills the thumbnail, title and status sprite from a
 * profile. Selecting it reports the level and its index to the controller and takes event-system
 * focus, and a language change message reruns Init. SetLock sets interactability and the status
 * sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace Mivador.UI
{
	public class UI_MenuLevelItem : MonoBehaviour
	{
		[System.Obsolete("Use Toggle instead")]
		public Button ButtonSelectLevel;
		public MenuLevelSelectProfile LevelProfile;
		public Image ImgLevelThumbnail;
		public Text TxtLevelTitle;
		public UI_MenuLevelSelectController _Controller;
		public Image ImgLevelCompleted;
		[SerializeField] Toggle toggle;
		[SerializeField] Sprite[] levelStatus;
		public int ItemIndex;
		public Animator AnimButton;

		/// <summary>
		/// Prefers the toggle and falls back to the obsolete button, so callers get one selectable
		/// either way.
		/// </summary>
		public Selectable Toggle { get { return toggle ? toggle : ButtonSelectLevel; } }

		void Awake ()
		{
			Share<MessageCenter>.shared.Register(this, true);

			// With a toggle, the button listener is skipped, and only a change to on counts as a
			// selection.
			if(toggle){
				toggle.onValueChanged.AddListener(delegate(bool isOn) { 
					if(isOn) OnSelect();
				});
				return;
			}	
			
			if(ButtonSelectLevel != null)
			{
				ButtonSelectLevel.onClick.AddListener(OnSelect);
			}
		}

		public void Init(MenuLevelSelectProfile profile)
		{
			LevelProfile = profile;
			if (profile == null) return;
			if(ImgLevelThumbnail != null)
			{
				this.ImgLevelThumbnail.sprite = profile.LevelThumbnail;
			}
			if(TxtLevelTitle != null)
			{
				this.TxtLevelTitle.text = (profile.Unlocked) ? profile.GetLevelTitle() : "? ? ?";
			}
			if(ImgLevelCompleted)
			{
				// When a toggle is used, levelStatus is indexed 0 locked, 1 unlocked, 2 completed;
				// without a toggle, the completed image is just shown or hidden.
				if(toggle) {
					if(profile.LevelCompleted) {
						ImgLevelCompleted.sprite = levelStatus[2];
					}
					else {
						ImgLevelCompleted.sprite = profile.Unlocked ? levelStatus[1] : levelStatus[0];
					}
				}
				else {
					ImgLevelCompleted.gameObject.SetActive(profile.LevelCompleted);
				}
			}
		}

		public void OnSelect()
		{
			if(_Controller == null)
				return;
			_Controller.OnSelectLevel(LevelProfile);
			_Controller.FocusIndex = ItemIndex;
			if (EventSystem.current && EventSystem.current.currentSelectedGameObject != gameObject)
			{
				EventSystem.current.SetSelectedGameObject(gameObject);
			}
		}

		[OnMessage("WM_GAMESETTING_CHANGE_LANGUAGE_SETTINGS")]
		void OnLanguageChange (object w = null, object l = null)
		{
			if(LevelProfile != null)
			{
				Init(LevelProfile);
			}
		}

		void OnDestroy()
		{
			Share<MessageCenter>.shared.UnRegister(this);
		}

		public void SetLock(bool locked)
		{
			Toggle.interactable = !locked;

			// With fewer than three status sprites, the image is left unchanged.
			if (levelStatus.Length < 3) return;
			ImgLevelCompleted.sprite = LevelProfile && LevelProfile.LevelCompleted ? levelStatus[2] :
			locked ? levelStatus[0] : levelStatus[1];
		}
	}
}
