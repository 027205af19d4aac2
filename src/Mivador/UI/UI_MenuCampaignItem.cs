/*
 * A campaign tile in a menu, with a selection toggle, lock icon, thumbnail and localized title.
 * Init applies the profile's lock state and art, and Unlock clears the lock later.
 * UpdateCampaignTitle, also run on the language-change message, resets the title text and the CJK
 * or Latin sizes. Toggle changes restyle the tile, and pointer click, enter and exit raise
 * OnDoubleClick and OnMouseEnter for listeners.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Mivador.UI
{
    public class UI_MenuCampaignItem : MonoBehaviour, ISelectHandler, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
    {
        /// <summary>
        /// Raised by any pointer click while the toggle is interactable; the click count is not
        /// checked.
        /// </summary>
        public event Action OnDoubleClick;
        public event Action<bool> OnMouseEnter;
        public Image ImgThumbnail;
        public Image ImgLock;
        public Image TitleBackground;
        public Text TxtCampaignTitle;
        public Toggle BtnSelectItem { get; private set; }
        public RectTransform Rect { get; private set; }
        public MenuLevelSelect_CampaignProfile Profile { get; set; }

        /// <summary>
        /// Thumbnail scale while selected: 1.02 enlarges it by 2%.
        /// </summary>
        [SerializeField] private float scale = 1.02f;

        [SerializeField] private Color textOn;
        [SerializeField] private Color textOff;
        [SerializeField] private Color bgOn;
        [SerializeField] private Color bgOff;


        /// <summary>
        /// CJK language suffixes use the shorter title bar with larger text, and all other suffixes
        /// use the Latin pair.
        /// </summary>
        [SerializeField] private int titleHeightCjk = 70;
        [SerializeField] private int titleHeightLatin = 100;
        [SerializeField] private int titleFontSizeCjk = 24;
        [SerializeField] private int titleFontSizeLatin = 20;

        void Awake() {
            Rect = GetComponent<RectTransform>();
            BtnSelectItem = GetComponent<Toggle>();

            if (BtnSelectItem) {
                BtnSelectItem.onValueChanged.AddListener(OnToggle);
            }
            Share<MessageCenter>.shared.Register(this, true);
        }
        void OnDestroy() {
            if (BtnSelectItem) {
                BtnSelectItem.onValueChanged.RemoveAllListeners();
            }
            // Clearing the events drops subscriber references when the tile is destroyed.
            OnMouseEnter = null;
            OnDoubleClick = null;
            Share<MessageCenter>.shared.UnRegister(this, false);
        }

        public void Init(MenuLevelSelect_CampaignProfile profile) {
            Profile = profile;
            if (profile == null)
                return;
            bool unlocked = profile.Unlocked;

            // Coming-soon tiles hide the lock and leave the title's enabled state as it was, yet
            // stay non-interactable unless the profile is unlocked.
            if (profile.ComingSoon)
            {
                ImgLock.enabled = false;
            }
            else {
                ImgLock.enabled = !unlocked;
                TxtCampaignTitle.enabled = unlocked;
            }

            BtnSelectItem.interactable = unlocked;

            if (ImgThumbnail != null)
            {
                ImgThumbnail.sprite = profile.MenuCampaignThumbnail;
            }
            // Passing null makes the title update fall back to the stored Profile.
            UpdateCampaignTitle(profile, null);
        }

        public void Unlock() {
            if (Profile.ComingSoon)
                return;
            ImgLock.enabled = false;
            TxtCampaignTitle.enabled = true;
            if (BtnSelectItem)
                BtnSelectItem.interactable = true;
        }

        [OnMessage("WM_GAMESETTING_CHANGE_LANGUAGE_SETTINGS")]
        void UpdateCampaignTitle(object profile, object a) {
            // A null payload uses the stored profile. A payload that is not a campaign profile
            // leaves the text untouched, but the sizes below are still applied.
            var prof = profile == null ? Profile : profile as MenuLevelSelect_CampaignProfile;
            if (TxtCampaignTitle && prof) {
                TxtCampaignTitle.text = prof.MenuCampaignTitle;
            }

            int titleSize;
            var size = TitleBackground.rectTransform.sizeDelta;

            // Example: suffix "jp" gives a 70-high title bar with best-fit text capped at 24; any
            // other suffix gives 100 and 20.
            switch (LocalizeUtil.Suffix)
            {
                case "chs":
                case "cht":
                case "jp":
                case "ko":
                    size.y = titleHeightCjk;
                    titleSize = titleFontSizeCjk;
                    break;
                default:
                    size.y = titleHeightLatin;
                    titleSize = titleFontSizeLatin;
                    break;
            }

            TxtCampaignTitle.resizeTextMaxSize = titleSize;
            TitleBackground.rectTransform.sizeDelta = size;
        }
        void OnToggle(bool isOn) {
            if (isOn) {
                TxtCampaignTitle.color = textOn;
                TitleBackground.color = bgOn;
                ImgThumbnail.rectTransform.localScale = Vector3.one * scale;
            } else {
                TxtCampaignTitle.color = textOff;
                TitleBackground.color = bgOff;
                ImgThumbnail.rectTransform.localScale = Vector3.one;
            }
        }
        /// <summary>
        /// Navigation selection turns the toggle on, only when it is off, so selection and the
        /// toggle's restyle stay in step.
        /// </summary>
        public void OnSelect(BaseEventData eventData) {
            if(BtnSelectItem && !BtnSelectItem.isOn) {
                BtnSelectItem.isOn = true;
            }
            // Marks the event used.
            eventData.Use();
        }
        public void OnPointerClick(PointerEventData eventData) {
            if(BtnSelectItem.interactable)
                OnDoubleClick?.Invoke();
            eventData.Use();
        }

        public void OnPointerEnter(PointerEventData eventData) {
            OnMouseEnter?.Invoke(true);
            eventData.Use();
        }

        public void OnPointerExit(PointerEventData eventData) {
            OnMouseEnter?.Invoke(false);
            eventData.Use();
        }
    }
}
