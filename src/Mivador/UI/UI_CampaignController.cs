/*
 * Drives the level selection screen: it fills the view with the level's title, description,
 * thumbnail, enemy icons and rewards, and handles the battle and escape buttons. The level comes
 * from the current save slot of the parent hero configuration screen unless a WM_UI_LOAD_LEVEL
 * message has supplied one. That message opens the screen, picks the first hero able to fight,
 * sets which buttons are usable and sends the selection as WM_UI_HERO_SELECTION_CHANGE. Escaping
 * closes the screen and sends -1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    /// <summary>
    /// 关卡选择界面的Controller
    /// </summary>
    public class UI_CampaignController : MonoBehaviour, IMVCCallback
    {
        [MVCMember] private UI_CampaignView _view;

        GameLevelInformation currentLevel
        {
            get
            {
                // Every read looks up the parent screen's slot and copies its CampaignID into
                // GameLevelMgr before returning, so the manager holds the slot's campaign even
                // when a supplied level is returned.
                GameSaveSlot saveSlot = GetComponentInParent<UI_Scene_HeroConfigure>().CurrentSlot;
                Singleton<GameLevelMgr>.shared.CampaignID = saveSlot.CampaignID;

                if (_currentLevel == null)
                {
                    return Singleton<GameLevelMgr>.shared.LevelInfo(saveSlot.LevelIndex);
                }
                else
                {
                    return _currentLevel;
                }
            }
        }

        [HideInInspector]
        public UI_Scene_HeroConfigure USHCF;
        private GameLevelInformation _currentLevel;

        void IMVCCallback.OnMVCReady()
        {
            //获取机制UI Root
            USHCF = GetComponentInParent<UI_Scene_HeroConfigure>();

            UpdateUI();

            // currentLevel is read when the button is clicked, so the scene name follows any level
            // loaded after this listener was added.
            _view.BtnBattle.onClick.AddListener(() =>
            {
                GetComponentInParent<UI_Scene_HeroConfigure>().Battle(currentLevel.SceneName);

            });
            _view.BtnEscape.onClick.AddListener(() =>
            {
                EscapeFromBattle();
            });

            gameObject.SetActive(false);

        }



        void UpdateUI()
        {
            var level_information = currentLevel;

            // The slot's LevelIndex is zero-based, so index 0 is shown as level 1.
            _view.TxtCampaignTitle.text = string.Format("第{0}关 {1}", GetComponentInParent<UI_Scene_HeroConfigure>().CurrentSlot.LevelIndex + 1, level_information.Tile);
            _view.TxtCampaignDescription.text = level_information.TaskDescription;
            MivadorTextureUtility.UpdateImage(_view.ImgCampaignThumbnail, level_information.CampaignThumbnail, true);

            //Enemies :Destroy Existing Inst
            foreach (Transform item in _view.RootListEnemy)
            {
                // Unity's Destroy takes effect at the end of the frame, so removing children while
                // iterating the transform is allowed; the old and new items sit side by side until
                // then.
                Destroy(item.gameObject);
            }
            //Enemies :Generate
            foreach (var icon in level_information.ListEnemyIcons)
            {
                AddChildItem(icon, _view.RootListEnemy);
            }

            //Bonus :Destroy Existing Inst
            foreach (Transform item in _view.RootListBonus)
            {
                Destroy(item.gameObject);
            }
            //Bonus :Generate
            try
            {
                //金币和功勋
                var inst_coins = AddChildItem(_view.PrefabCoinsBonus, _view.RootListBonus);
                // An exception here skips the reward items that remain in this block, but the
                // level's bonus icons below are still added.
                var tipsc_coins = inst_coins.GetComponentInChildren<TipsCommon>();
                tipsc_coins.Offset = Vector2.up * 20;
                tipsc_coins.Content = "金币:" + level_information.Coins;

                var inst_dog_tags = AddChildItem(_view.PrefabDogTagsBonus, _view.RootListBonus);
                var tipsc_dog_tags = inst_dog_tags.GetComponentInChildren<TipsCommon>();
                tipsc_dog_tags.Offset = Vector2.up * 20;
                tipsc_dog_tags.Content = "老兵点数:" + level_information.DogTags;
            }
            catch { }

            foreach (var icon in level_information.ListBonusIcons)
            {
                AddChildItem(icon, _view.RootListBonus);
            }


        }
        GameObject AddChildItem(GameObject prefab, Transform root)
        {
            var inst = Instantiate(prefab);
            // SetParent keeps the world transform by default, so the local scale is reset to one
            // afterwards; the instance is also activated in case the prefab is saved inactive.
            inst.transform.SetParent(root);
            inst.transform.localScale = Vector3.one;
            inst.SetActive(true);
            return inst;

        }
        [OnMessage("WM_UI_LOAD_SLOT")]
        private void OnMsgLoadSlot(object w, object l)
        {
            UpdateUI();

        }
        [OnMessage("WM_UI_LOAD_LEVEL")]
        private void OnMsgLoadLevel(object w, object l)
        {

            // l must be a boxed bool. w is used as the level only when it is a
            // GameLevelInformation; otherwise _currentLevel becomes null and the slot's level is
            // used.
            bool isForced = (bool)l;
            gameObject.SetActive(true);
            _currentLevel = w as GameLevelInformation;
            //关于英雄选择的处理
            //优先选择HP>0的英雄
            int index = 0;
            // Stops at the first Injured or Idle hero. If none matches, no hero is selected (-1).
            foreach (HeroSaveData item in USHCF.CurrentSlot.ListHeroes)
            {
                if (item.HeroStatus == HeroSaveData.HeroStatusEnum.Injured)
                {
                    break;
                }

                if (item.HeroStatus == HeroSaveData.HeroStatusEnum.Idle)
                {
                    break;
                }

                index++;

            }
            // With statuses [other, Injured, Idle] the index is 1; an empty hero list also stops
            // at Count 0 and becomes -1.
            if (index == USHCF.CurrentSlot.ListHeroes.Count) index = -1;

            try
            {
                HeroSaveData heroSaveData = index >= 0 ? USHCF.CurrentSlot.ListHeroes[index] : null;

                if (heroSaveData == null)
                {
                    // With no hero selected the selection is a blank temporary hero and
                    // CurrentHero is null.
                    USHCF.CurrentHeroTmp = new HeroSaveData(); USHCF.CurrentHero = null;
                }
                else
                {
                    // A found hero is copied into the existing temporary hero, while the no-hero
                    // case above replaces that object with a new one.
                    USHCF.CurrentHeroTmp.CopyDataFrom(heroSaveData);
                    USHCF.CurrentHero = heroSaveData;
                }


            }
            catch
            {
            }

            _view.BtnEscape.gameObject.SetActive(isForced);


            //开局自起始必须选择一个英雄
            bool allDying = USHCF.CurrentSlot.AllHeroDying;
            // Battle is blocked only when every hero is dying and the load is forced; an unforced
            // load with every hero dying stays playable and shows the notice below instead.
            _view.BtnBattle.interactable = (!(allDying & isForced));

            if (allDying && !isForced)
            {
                //下降选择英雄到濒死的
                //弹出提示告知有全都限制
                var list = new List<DialogButtonItem>();
                {
                    var item = new DialogButtonItem();
                    {
                        item.BtnTxt = "确定";
                        item.Clr = Color.white;
                    }
                    list.Add(item);
                }
                CurrentBaseT<SimpleDialog>.current.Show("提示", "所有英雄处于濒死状态，已临时解除濒死英雄的出战限制。", list);
            }

            // index is -1 when no hero matched, telling listeners that no hero is selected.
            Share<MessageCenter>.shared.SendMessage("WM_UI_HERO_SELECTION_CHANGE", index, null);
            UI_PanelBackground.SetLock(true);

            UpdateUI();
        }

        public void EscapeFromBattle()
        {
            // Reverses a level load: it unlocks the background, clears the hero selection with -1
            // and hides the screen.
            UI_PanelBackground.SetLock(false);
            Share<MessageCenter>.shared.SendMessage("WM_UI_HERO_SELECTION_CHANGE", -1, null);
            gameObject.SetActive(false);
        }
    }
}
