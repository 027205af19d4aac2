/*
 * Panel for one level's thumbnail, title and description, with cancel and confirm buttons. A
 * caller fills it through Init, then DisplayLevelDetail shows it and fits the thumbnail to its
 * parent. Confirm hands the stored profile to the scene switcher, and cancel hides the panel and
 * runs CancelAction. On Start, when a new campaign has just been unlocked, it asks the enclosing
 * tree view to step back.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Mivador.UI
{
    public class UI_LevelDetailController : MonoBehaviour
    {
        public Image ImgLevelThumbnail;
        public Text TxtLevelTitle;
        public Text TxtLevelDescription;
        public Button BtnCancel;
        public Button BtnConfirm;
        public Action CancelAction;
        public MenuLevelSelectProfile CurrentProfile {
            get;
            set;
        }
        public int LevelIndex {
            get;
            set;
        }

        void Awake()
        {
            if(BtnCancel != null)
            {
                BtnCancel.onClick.AddListener(OnCancelPanel);
            }

            if(BtnConfirm != null)
            {
                BtnConfirm.onClick.AddListener(OnConfirmSelect);
            }
        }

        void Start()
        {
            if (UI_MenuCampaignSelectController.NewCampaignUnlocked)
            {
                var treeController = GetComponentInParent<UI_MainMenuTreeView>();
                if (treeController)
                {
                    treeController.BackToPreviousView();
                }
            }
        }
        public void Init(MenuLevelSelectProfile profile, int level_index)
        {
            LevelIndex = level_index;
            Init(profile);
        }

        /// <summary>
        /// A null profile leaves the previous contents in place. Locked levels show their title but
        /// an empty description.
        /// </summary>
        public void Init(MenuLevelSelectProfile profile)
        {
            if (profile == null)
                return;
            CurrentProfile = profile;
            if(ImgLevelThumbnail != null)
            {
                ImgLevelThumbnail.sprite = CurrentProfile.LevelThumbnail;
            }
            if (TxtLevelTitle != null)
            {
                TxtLevelTitle.text = profile.GetLevelTitle();
            }
            if (TxtLevelDescription != null)
            {
                TxtLevelDescription.text = profile.Unlocked? profile.GetLevelDescription() : string.Empty;
            }
        }

        public void DisplayLevelDetail()
        {
            gameObject.SetActive(true);
            AutoFit(ImgLevelThumbnail);
        }

        public void OnCancelPanel()
        {
            gameObject.SetActive(false);
            CancelAction?.Invoke();
            // Resets input axes so the press that closed the panel does not carry into the next
            // input reads.
            Input.ResetInputAxes();
        }

        public void OnConfirmSelect() {
            if (CurrentBaseT<UI_SceneSwitcher>.current != null)
                CurrentBaseT<UI_SceneSwitcher>.current.LoadSceneByProfile(CurrentProfile, false, false);
            // Listeners are added only in Awake, so confirm acts once per panel instance.
            BtnConfirm.onClick.RemoveAllListeners();
        }

        /// <summary>
        /// Sizes the image to cover its parent while keeping the sprite's aspect. Example: a
        /// 200x100 sprite (ratio 2) in a 300x300 parent fails 1 &gt; 2, so the width becomes 600
        /// and the image is 600x300. In an 800x200 parent (4 &gt; 2), the height becomes 400 and
        /// the image is 800x400. Centre anchors make sizeDelta the image's actual size.
        /// </summary>
        public static void AutoFit(Image image) {
            if (null == image || null == image.sprite) {
                return;
            }

            // get sprite w/h
            Rect rect = image.sprite.rect;
            float rw = rect.width;
            float rh = rect.height;
            float ratio = rw / rh;

            // get parent size
            RectTransform parent = image.rectTransform.parent as RectTransform;
            float pw = parent.rect.width;
            float ph = parent.rect.height;

            // fit
            if (pw / ph > ratio) {
                ph = pw / ratio;
            } else {
                pw = ph * ratio;
            }

            // apply
            image.rectTransform.anchorMin = Vector2.one * 0.5f;
            image.rectTransform.anchorMax = Vector2.one * 0.5f;
            image.rectTransform.sizeDelta = new Vector2(pw, ph);
        }
    }
}
