/*
 * Drives the hero configuration scene around one GameSaveSlot, CurrentSlot. The same slot is kept
 * as GameSaveMgr's current slot, so child panels such as the tavern candidates, and the battle
 * scene, read the same data. Awake wires the save/load panel events, the recruit and supply
 * buttons and the scene dropdown, then broadcasts WM_UI_LOAD_SLOT. State changes are followed by
 * UpdateUI, and some also by that message, so listening views refresh. The static
 * _currentSlotIndex outlives scene reloads and is -1 while the game has no save slot. CurrentHero
 * and CurrentHeroTmp form an edit buffer that ApplyHeroData commits and RevertHeroData restores,
 * alongside a coin and inventory snapshot. Battle and OnClickBattle require ready heroes before
 * loading another scene.
 */
using System;
using System.Collections.Generic;


using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using Mivador;
namespace Mivador.UI
{
    public class UI_Scene_HeroConfigure : MonoBehaviour
    {
        [NonSerialized]
        public static int _currentSlotIndex = -1;
        public GameSaveMgr.GameMode GameMode;
        public UI_Panel_SaveLoad PanelSaveLoad;
        public UI_Panel_TavernV2 PanelTavern;
        public GameObject PanelMarketPlace;
        public Text TxtSceneTitle;
        public Text TxtBattle;
        public Dropdown Scenes;
        public Text TxtDays;
        public Text TxtCoins;
        public Text TxtUnitCount;
        public Button BtnUnitRecruit;
        public RectTransform TransClockFace;
        public Text TxtSupply;
        public Button BtnSupply;
        public Transform TipPanel;
        public Transform TipPanelSupply;

        /// <summary>
        /// When set, the market stays closed until at least one hero has been hired.
        /// </summary>
        public bool CheckHeroList = true;
        [NonSerialized]
        public GameSaveSlot CurrentSlot;
        
        [NonSerialized]
        public HeroSaveData CurrentHero;
        /// <summary>
        /// Edit buffer for CurrentHero. ApplyHeroData copies it into CurrentHero, and
        /// RevertHeroData copies CurrentHero back into it.
        /// </summary>
        [NonSerialized]
        public HeroSaveData CurrentHeroTmp  = new HeroSaveData();
        
        [NonSerialized]
        public List<GameSaveSlotInformation> ListAllSlotInformation;

        /// <summary>
        /// Coins and inventory captured by SnapShot and restored by RevertHeroData. Before any
        /// SnapShot they hold 0 coins and a newly created inventory.
        /// </summary>
        [NonSerialized]
        public int _CoinsTmp;
        [NonSerialized]
        public InventorySaveData _InventoryTmp = new InventorySaveData();
        
        #region Unity event functions
        protected void Awake()
        {
            // CurrentSlot is read from the save manager, so a current save slot must exist when
            // the scene wakes. ValidateData runs on it before anything else uses it.
            GameUtility.Clear();
            Singleton<GameSaveMgr>.shared.CurrentGameMode = GameMode;
            CurrentSlot = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot;
            CurrentSlot.ValidateData();
            // Information for ten slots is loaded so that _currentSlotIndex can index into it.
            ListAllSlotInformation = Singleton<GameSaveMgr>.shared.LoadAllSlotsInformation(10);
            // Loading clears the old slot before LoadInternal replaces it.
            PanelSaveLoad.OnLoad+=slotIndex=>
            {
                CurrentSlot?.Clear();
                LoadInternal(slotIndex);
            };
            // Save As adopts the chosen index and then saves. Failures are swallowed, but by then
            // the index has already changed.
            PanelSaveLoad.OnSaveAs+=slotIndex=>
            {
                try
                {
                    _currentSlotIndex= slotIndex;
                    SaveInternal();
                }
                catch { }
                
            };
            
            // Recruiting charges the full CoinsPerRecruit even when the clamp cuts the gain. With
            // 8 of 10 units and 5 per recruit, the count stops at 10.
            BtnUnitRecruit.onClick.AddListener(()=>
            {
                if(null == CurrentSlot)
                    return ;
                if(CurrentSlot.Coins<Singleton<GameReadOnlyDataMgr>.shared.CommonData.CoinsPerRecruit)
                    return;
                
                CurrentSlot.Coins -= Singleton<GameReadOnlyDataMgr>.shared.CommonData.CoinsPerRecruit;
                CurrentSlot.UnitCount = Mathf.Clamp(CurrentSlot.UnitCount + Singleton<GameReadOnlyDataMgr>.shared.CommonData.UnitsPerRecruit, 0 , CurrentSlot.MaxUnitCount);
                UpdateUI();
            });
            // The supply purchase has no cap; it only requires coins covering SupplyCost.
            BtnSupply.onClick.AddListener(()=>
            {
               if(null == CurrentSlot)
                    return ;
                if(CurrentSlot.Coins< Singleton<GameReadOnlyDataMgr>.shared.CommonData.SupplyCost)
                    return;
                
                CurrentSlot.Coins -= Singleton<GameReadOnlyDataMgr>.shared.CommonData.SupplyCost;
                CurrentSlot.Supply += Singleton<GameReadOnlyDataMgr>.shared.CommonData.SupplyQuantity;
                UpdateUI();
            });
            
            Scenes.onValueChanged.AddListener(index=>
            {
                OnSceneChanged();
            });

            // Sets the label for the dropdown's initial entry, since onValueChanged fires only
            // when the value changes.
            OnSceneChanged();
            
            UpdateUI();
            if (null != Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot)
            {
                Share<MessageCenter>.shared.SendMessage("WM_UI_LOAD_SLOT");
            }

            Share<MessageCenter>.shared.Register(this);
        }
        protected void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
            
        }
        #endregion
        public void UpdateUI()
        {
            // A saved game shows its slot information as the title; an unsaved one shows a fixed
            // label.
            if (_currentSlotIndex >= 0)
            {
                TxtSceneTitle.text = ListAllSlotInformation[_currentSlotIndex].ToString();   
            }
            else
            {
                TxtSceneTitle.text = "未保存";
            }
            if (null != CurrentSlot)
            {
                try
                {
                    TxtCoins.text = CurrentSlot.Coins.ToString();
                    // Days is stored from 0 and shown from 1.
                    TxtDays.text = (CurrentSlot.Days+1).ToString();
                    TxtUnitCount.text = string.Format("{0}/{1}", CurrentSlot.UnitCount,CurrentSlot.MaxUnitCount);
                    // Recruiting is disabled once UnitCount reaches MaxUnitCount, and the tooltip
                    // title then gets a red suffix.
                    BtnUnitRecruit.interactable = CurrentSlot.UnitCount < CurrentSlot.MaxUnitCount;
                    // Tooltip texts are found by child name on every refresh. Any exception in
                    // this block is swallowed and skips the remaining updates, including the
                    // clock.
                    MivadorTransformUtility.RecursiveFind(TipPanel,"Text_Cost").GetComponent<Text>().text = Singleton<GameReadOnlyDataMgr>.shared.CommonData.CoinsPerRecruit.ToString() ;
                    MivadorTransformUtility.RecursiveFind(TipPanel,"Text_UnitCount").GetComponent<Text>().text = Singleton<GameReadOnlyDataMgr>.shared.CommonData.UnitsPerRecruit.ToString(); ;
                    MivadorTransformUtility.RecursiveFind(TipPanel,"Text_Title").GetComponent<Text>().text =  CurrentSlot.UnitCount < CurrentSlot.MaxUnitCount ? "招募兵员" : "招募兵员<color=red>(已达上限)</color>";
                    TxtSupply.text =  CurrentSlot.Supply.ToString();
                    // Supply can fall below 0 after OnClickNextDay charges upkeep, and is then
                    // shown in red.
                    TxtSupply.color = CurrentSlot.Supply < 0 ? Color.red :  Color.white;
                    BtnSupply.interactable =  CurrentSlot.Coins >= Singleton<GameReadOnlyDataMgr>.shared.CommonData.SupplyCost;
                    MivadorTransformUtility.RecursiveFind(TipPanelSupply,"Text_Cost").GetComponent<Text>().text = Singleton<GameReadOnlyDataMgr>.shared.CommonData.SupplyCost.ToString() ;
                    MivadorTransformUtility.RecursiveFind(TipPanelSupply,"Text_UnitCount").GetComponent<Text>().text = Singleton<GameReadOnlyDataMgr>.shared.CommonData.SupplyQuantity.ToString(); ;
                    
                    // The clock hand angle is 270 degrees plus 15 per hour: hour 6 gives 360, and
                    // hour 12 gives 450, the same as 90.
                    TransClockFace.localEulerAngles = new Vector3(0,0, 270f+CurrentSlot.Hours*360f / 24f);
                }
                catch
                {
                    
                }
                
            }
        }
        private void LoadInternal(int slotIndex)
        {
            try
            {
                _currentSlotIndex = slotIndex;
                ListAllSlotInformation = Singleton<GameSaveMgr>.shared.LoadAllSlotsInformation(10);
                // A negative index produces a new empty slot instead of loading one; OnClearAll
                // relies on this after wiping the saves.
                if (slotIndex >= 0)
                {
                    CurrentSlot = Singleton<GameSaveMgr>.shared.Load(slotIndex); 
                }
                else
                {
                    CurrentSlot = new GameSaveSlot();
                }
                // The slot becomes the shared one before WM_UI_LOAD_SLOT is sent, so listeners
                // read the new data.
                Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot  = CurrentSlot;
                Share<MessageCenter>.shared.SendMessage("WM_UI_LOAD_SLOT");
                UpdateUI();   
            }
            catch
            {
            }
        }

        public void ApplyHeroData()
        {
            if (null == CurrentHero)
                return;
            if (null == CurrentHeroTmp)
                return;
            CurrentHero.CopyDataFrom(CurrentHeroTmp);
        }
        public void SnapShot()
        {
            // SnapShot must run before RevertHeroData, which otherwise resets coins to 0.
            _CoinsTmp = CurrentSlot.Coins;
            _InventoryTmp.CopyData(CurrentSlot.Inventory);
        }
        public void RevertHeroData()
        {
            if (null != CurrentHero && null != CurrentHeroTmp)
            {
               CurrentHeroTmp.CopyDataFrom(CurrentHero);
            }

            CurrentSlot.Coins =_CoinsTmp;
            CurrentSlot.Inventory.CopyData(_InventoryTmp);
            UpdateUI();
        }

        void SaveInternal()
        {
            ApplyHeroData();
            // Requires a valid _currentSlotIndex, which OnClickSave checks and the Save As handler
            // sets first. Pending hero edits are committed before writing.
            Singleton<GameSaveMgr>.shared.Save(ListAllSlotInformation[_currentSlotIndex],CurrentSlot);
            UpdateUI();
            Share<MessageCenter>.shared.SendMessage("WM_UI_SAVE_SLOT");
        }
        /// <summary>
        /// Null while the game is unsaved.
        /// </summary>
        public GameSaveSlotInformation CurSlotInfo => _currentSlotIndex < 0 ? null : ListAllSlotInformation[_currentSlotIndex];

        public void OnClickNewGame()
        {
            // Clears the shared slot and reloads this scene, so Awake starts over with an unsaved
            // index.
            _currentSlotIndex = -1;
            Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot?.Clear();
            Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot=null;
            GameUtility.LoadScene(SceneManager.GetActiveScene().name);
        }

        public void OnClickLoad()
        {
            PanelSaveLoad.Show(false);
        }

        public void OnClickSave()
        {
            // An unsaved game has no slot to overwrite, so Save falls through to the slot picker.
            if (_currentSlotIndex < 0)
            {
                OnClickSaveAs();
                return;
            }
            SaveInternal();
        }
        
        public void OnClickSaveAs()
        {
            PanelSaveLoad.Show(true);
        }

        #region WM_UI_LOAD_TAVERN
        [OnMessage("WM_UI_LOAD_TAVERN")]
        void OnMsgLoadTavern(object w,object l)
        {
            OnClickTavern();
        }
        #endregion
        public void OnClickTavern()
        {
            PanelTavern.OpenPanel();
        }

        #region WM_UI_LOAD_MARKET
        [OnMessage("WM_UI_LOAD_MARKET")]
        void OnMsgLoadMarket(object w,object l)
        {
            OnClickMarketPlace();
        }
        #endregion
        public void OnClickMarketPlace()
        {
            // With CheckHeroList on and no hired hero, only a dialog is shown and the market stays
            // closed.
            if (CheckHeroList && CurrentSlot.ListHeroes.Count == 0)
            {
                List<DialogButtonItem> btns = new List<DialogButtonItem>();

                DialogButtonItem itm = new DialogButtonItem();
                itm.BtnTxt = "确定";
                itm.Clr = Color.white;
                btns.Add(itm);

                CurrentBaseT<SimpleDialog>.current.Show(
                    "无法进入市场",
                    "请在 酒馆 至少雇佣一名英雄，才能进入市场采购。",
                    btns);
                return;
            }
            // All heroes are deselected before the market opens.
            Share<MessageCenter>.shared.SendMessage("WM_UI_HERO_DESELECTALL");
            PanelMarketPlace.GetComponent<UIMarketPlaceView>().OpenPanel();
        }

        public void OnClearAll()
        {
            List<DialogButtonItem> btns = new List<DialogButtonItem>();
            
            DialogButtonItem itm = new DialogButtonItem();
            itm.BtnTxt = "Cancel" ;
            itm.Clr = Color.white ;
            btns.Add(itm);
            
            DialogButtonItem itmEnd = new DialogButtonItem();
            itmEnd.BtnTxt = "Delete All" ;
            // Multiplying a Color also scales alpha, so this gives roughly (0.82, 0, 0, 0.82).
            itmEnd.Clr =  Color.red  * 209 / 255f;
            // Only Delete All carries a callback. It wipes every save, then switches to a new
            // empty slot through LoadInternal(-1).
            itmEnd.Callback+=()=>
            {
                Singleton<GameSaveMgr>.shared.ClearAll();
                LoadInternal(-1);
            };
            btns.Add(itmEnd);
            
            CurrentBaseT<SimpleDialog>.current.Show( 
                "Caution" ,
                "\nThis operation will <color=red> delete all saves </color> and resets your game progress.\n Once done, it is impossible to bring saves back!\n to prevent unintended operations, keyboard hot-keys are disabled \nfor the time being. " ,
                btns);

        }

        public void OnClickNextDay()
        {
            // Pending hero edits are committed before the day changes.
            ApplyHeroData();
            Share<MessageCenter>.shared.SendMessage("WM_UI_HERO_DESELECTALL");
            CurrentSlot.Days++;
            // Clearing both tavern lists makes every candidate panel roll a new hero the next time
            // it is enabled.
            CurrentSlot.ListTavernHeroes.Clear();
            CurrentSlot.HiredStatus.Clear();
            
            // Upkeep is the sum of SupplyCost over non-null heroes. For example, three heroes
            // costing 2 each take 6 supply, which may push Supply below 0.
            int supplyCostTotal = 0;
            foreach (var h in CurrentSlot.ListHeroes)
            {
                if (null != h)
                {
                    supplyCostTotal += h.SupplyCost;
                    // Each hero also recovers fatigue once per day.
                    h.HeroStatusMgr.RecoverFatigue();
                }
            }
            CurrentSlot.Supply -= supplyCostTotal;
            UpdateUI();
            Share<MessageCenter>.shared.SendMessage("WM_UI_LOAD_SLOT");
            // 进入明日 , 部队修整中...
            CurrentBaseT<SimpleDialog>.current.Show("提示", "进入下一天, 部队修整中...", 1f);
        }

        /// <summary>
        /// Launches sceneName as a battle. The level bonus for CurrentSlot.LevelIndex is published
        /// through GameData first; then 1 to 4 ready heroes are required, otherwise a dialog is
        /// shown and nothing loads.
        /// </summary>
        public void Battle(string sceneName)
        {
            Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot = CurrentSlot;
            GameLevelBonusConfig bonus = new GameLevelBonusConfig();
            Singleton<GameData>.shared.LevelBonusConfig = bonus;
            var o = Singleton<GameLevelMgr>.shared.LevelInfo(CurrentSlot.LevelIndex);
            bonus.Coins = o.Coins;
            bonus.Experiences = o.Experiences;
            bonus.DogTags = o.DogTags;
            bool b = false;
            if (null == CurrentSlot || null == CurrentSlot.ListHeroes || CurrentSlot.ListHeroes.Count == 0)
            {
                b = false;
            }
            else
            {
                // Counts every ready hero instead of stopping at the first one, because the count
                // also enforces the limit of four.
                int count=0;
                foreach (HeroSaveData h in CurrentSlot.ListHeroes)
                {
                    if (h.IsReadyForBattle)
                    {
                        b = true;
                        count++;
                    }
                }
                if (count > 4)
                {
                    List<DialogButtonItem> btns = new List<DialogButtonItem>();

                    DialogButtonItem itm = new DialogButtonItem();
                    itm.BtnTxt = "确定";
                    itm.Clr = Color.white;
                    btns.Add(itm);

                    CurrentBaseT<SimpleDialog>.current.Show(
                        "无法出战",
                        "最多出战 4 位英雄。",
                        btns);
                    return;
                }
            }

            if (!b)
            {
                List<DialogButtonItem> btns = new List<DialogButtonItem>();
                
                DialogButtonItem itm = new DialogButtonItem();
                itm.BtnTxt = "确定" ;
                itm.Clr = Color.white;
                btns.Add(itm);

                CurrentBaseT<SimpleDialog>.current.Show(
                    "无法出战",
                    "至少一位英雄处于 '准备出战' 状态， 方可出战",
                    btns);
                return;
            }   
            
            // Pending edits on the selected hero are committed before leaving the scene.
            if (null != CurrentHero && null != CurrentHeroTmp)
            {
                CurrentHero.CopyDataFrom(CurrentHeroTmp);
            }
            
            // The map event that sent this battle (none in mercenary mode) counts it before leaving.
            if (CurrentSlot.EventStatus.CurrentEvent != null) CurrentSlot.EventStatus.UdpdateEventStatus(null, -1);
            UI_PanelBackground.SetLock(false); 
            // This scene's name is recorded before LoadScene, while it is still the active scene.
            Singleton<GameData>.shared.MainMenuSceneName = SceneManager.GetActiveScene().name;
            GameUtility.LoadScene(sceneName);
        }
        /// <summary>
        /// Test battle launched from the scene dropdown. The bonus is looked up by scene name, one
        /// ready hero is enough, and the number of ready heroes has no upper limit.
        /// </summary>
        public void OnClickBattle()
        {
            // 检查现在所有的单位是否都已经配置好可以进行战斗
            
            Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot = CurrentSlot;
            Singleton<GameData>.shared.LevelBonusConfig = Singleton<GameReadOnlyDataMgr>.shared.ListLevelBonus.LevelBonusByLevelName(Scenes.options[Scenes.value].text); 
            bool b = false;
            if (null == CurrentSlot || null == CurrentSlot.ListHeroes || CurrentSlot.ListHeroes.Count == 0)
            {
                b = false;
            }
            else
            {
                // Stops at the first ready hero, since only the presence of one matters here.
                foreach ( HeroSaveData h in CurrentSlot.ListHeroes)
                {
                    // 如果队列中有至少一个英雄是可以战斗的状态
                    if (h.IsReadyForBattle)
                    {
                        b = true;
                        break;
                    }
                }
            }

            if (!b)
            {
                List<DialogButtonItem> btns = new List<DialogButtonItem>();
                
                DialogButtonItem itm = new DialogButtonItem();
                itm.BtnTxt ="确定";
                itm.Clr = Color.white;
                btns.Add(itm);

                CurrentBaseT<SimpleDialog>.current.Show(
                    "无法出战",
                    "至少一位英雄处于 '准备出战' 状态， 方可出战",
                    btns);
                return;
            }   
            
            if (null != CurrentHero && null != CurrentHeroTmp)
            {
                CurrentHero.CopyDataFrom(CurrentHeroTmp);
            }
            
            Singleton<GameData>.shared.MainMenuSceneName = SceneManager.GetActiveScene().name;
            GameUtility.LoadScene(Scenes.options[Scenes.value].text);
        }

        public void OnSceneChanged()
        {
            // The battle button label is a fixed prefix followed by the selected scene name.
            TxtBattle.text = "战斗测试>>" + Scenes.options[Scenes.value].text;
        }
        #region Unity event functions
        protected void Update()
        {
           
            
        }
        #endregion
    }
    
}
