/*
 * Shows one row for each hero that belongs to the selected map chess piece, and links those rows
 * to the equipment panel. UI_NodeMap_PlayerHeroList.Init filters the current save slot's heroes by
 * the piece's HeroList and grows a pool of items from PrefabItem. It hides surplus rows and passes
 * each shown hero to UI_NodeMap_PlayerHeroItem.Init, which fills in the name, portrait and arm
 * icon. Selecting a row broadcasts that hero through MessageCenter. Opening the equipment panel
 * rebuilds the list for MapNodeSelector's current piece, redirects the inventory to that piece's
 * equipment and selects the first row; closing it sends the matching toggle-off message.
 */
using Mivador.Campaign;
using Mivador.Unit;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    /// <summary>
    /// One pooled row bound to a single HeroSaveData; Init can be called again on the same instance
    /// to rebind it to a different hero.
    /// </summary>
    public class UI_NodeMap_PlayerHeroItem : MonoBehaviour
    {
        public Text TxtHeroName;
        public GameObject GOReadyForBattle;
        /// <summary>
        /// Set by Init and sent as the payload when the row is selected; it stays null until Init
        /// has run.
        /// </summary>
        public HeroSaveData _CurrentHeroSaveData;
        public Button BtnToggleReady;
        [Space(10)]
        public UI_ArmsIcon ArmIcon;
        public Color ColorAvatarNormal = Color.white;
        public Color ColorAvatarDisabled = new Color(1, 1, 1, 0.5f);
        public Color ColorSelected = Color.white;
        public Color ColorSelected2 = Color.white;
        public float Twinklespeed = 1;
        public Image ImgTroopAvatar;
        public Image ImgTroopTwinkle;
        /// <summary>
        /// Each visual part is optional, and a null Text, Image or icon reference is skipped.
        /// Savedata and its CustomizedPortrait, however, must be non-null.
        /// </summary>
        public void Init(HeroSaveData Savedata)
        {
            _CurrentHeroSaveData = Savedata;
            if(TxtHeroName!= null)
            {
                TxtHeroName.text = Savedata.CustomizedPortrait.CharacterName;
            }
            if(ImgTroopAvatar != null)
            {
                var color = TroopColorMgr.current.TroopColorUI(0);
                Texture2D texMask = null;
                // The portrait is generated lazily. Only when no TAvatar_Clear exists yet is the
                // body tinted with troop color 0 and GeneratePortrait called, so a hero that
                // already has a portrait keeps its earlier body color.
                if(_CurrentHeroSaveData.CustomizedPortrait.TAvatar_Clear == null)
                {
                    _CurrentHeroSaveData.CustomizedPortrait.ColorBody = color;
                    _CurrentHeroSaveData.CustomizedPortrait.GeneratePortrait();
                }
                texMask = _CurrentHeroSaveData.CustomizedPortrait.TAvatar_Clear;
                MivadorTextureUtility.UpdateImage(ImgTroopAvatar, texMask);
            }
            if(ArmIcon != null)
            {
                var unitType = _CurrentHeroSaveData.UnitType;
                ArmIcon.SetArmIcon(unitType);
            }
        }

        /// <summary>
        /// Hands the bound hero to whatever listens for the equipment redirect message; if Init
        /// never ran, the payload is null.
        /// </summary>
        public void OnSelectHero()
        {
            Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_HERO_REDIRECT", _CurrentHeroSaveData);
        }
    }

    /// <summary>
    /// The pool in ListItems only grows: rows beyond the current hero count are deactivated, not
    /// destroyed, and are reused by the next Init.
    /// </summary>
    public class UI_NodeMap_PlayerHeroList : MonoBehaviour
    {
        public GameObject GOPanelRoot;
        public GameObject Container;
        public UI_Panel_Equipment EquipmentPanel;

        public UI_NodeMap_PlayerHeroItem PrefabItem;

        public List<UI_NodeMap_PlayerHeroItem> ListItems;

        #region Unity_Functions
        /// <summary>
        /// The fallbacks let the component work when placed directly on the container. Registering
        /// here is what routes messages to UpdateHeroList. Init(null) builds an empty list, so any
        /// pre-assigned rows start hidden.
        /// </summary>
        private void Awake()
        {
            if (GOPanelRoot == null)
            {
                GOPanelRoot = gameObject;
            }
            if (Container == null)
            {
                Container = gameObject;
            }
            Share<MessageCenter>.shared.Register(this);
            Init(null);
        }
        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }
        #endregion

        /// <summary>
        /// Returns with nothing changed when no prefab is set or no save slot is loaded. A null
        /// chess leaves the filter list empty, so no hero matches and every pooled row is hidden.
        /// </summary>
        public void Init(MapChesspiece chess)
        {
            if (PrefabItem == null)
            {
                return;
            }
            if(Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot == null)
            {
                return;
            }

            List<HeroSaveData> ShowHeroes = new List<HeroSaveData>();

            List<HeroSaveData> AllHeroes = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListHeroes;
            List<string> chessHeroes = new List<string>();
            if(chess != null)
            {
                chessHeroes = chess.HeroList;
            }

            if(AllHeroes != null)
            {
                // Rows follow save order, not the order of chess.HeroList. For example, save
                // heroes A, B, C with HeroList [C, A] produce rows A then C. A HeroID that is
                // absent from the save produces no row.
                foreach(var hero in AllHeroes)
                {
                    if (chessHeroes.Contains(hero.HeroID))
                    {
                        ShowHeroes.Add(hero);
                    }
                }
            }
            //************************Constructing UI pools and call the list
            //When items >> Pool
            if (ListItems == null)
            {
                ListItems = new List<UI_NodeMap_PlayerHeroItem>();
            }
            // Example: with 2 pooled rows and 5 heroes, 3 more rows are instantiated under
            // Container; with 5 pooled rows and 2 heroes, none are created and rows 2 to 4 are
            // hidden.
            while (ListItems.Count < ShowHeroes.Count)
            {
                //JustTemplate type match
                GameObject instance = Instantiate(PrefabItem.gameObject, Container.transform);
                var comp = instance.GetComponent<UI_NodeMap_PlayerHeroItem>();
                ListItems.Add(comp);
            }
            for (int i = 0; i < ListItems.Count; i++)
            {
                UI_NodeMap_PlayerHeroItem item = ListItems[i];
                item.gameObject.SetActive(i < ShowHeroes.Count);
                if (i < ShowHeroes.Count)
                {
                    item.Init(ShowHeroes[i]);
                }
            }
            //************************
        }

        /// <summary>
        /// w is expected to be a MapChesspiece. Any other value, or none, casts to null and clears
        /// the list.
        /// </summary>
        [OnMessage("WM.HERO.LIST.UPDATE")]
        public void UpdateHeroList(object w = null, object l = null)
        {
            Init(w as MapChesspiece);
        }

        /// <summary>
        /// The list is rebuilt for the selected piece before the first row is selected, so the hero
        /// redirect refers to that piece's heroes. The close callback is assigned on every open and
        /// replaces any earlier one.
        /// </summary>
        public void OnOpenEquipmentPanel()
        {
            //WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE (bool param1, string param 2) param 2 -> Config field name
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", true,"HERO_LIST");
            if(EquipmentPanel != null)
            {
                EquipmentPanel.OpenPanel();
                EquipmentPanel.EquipmentPanelOff = OnEquipmentPanelClosed;
            }
            //Direct to some chess's all hero, then redirect inventory
            var chess = MapNodeSelector.current.CurrentChesspiece;
            if(chess != null)
            {
                Init(chess);
                Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_INVENTORY_REDIRECT", chess.EquipmentDict);
                // Selects the first listed item, which is the first matching hero in save order;
                // if none of the chess heroes are in the save, nothing is selected.
                if (chess.HeroList.Count > 0 && ListItems != null && ListItems.Count > 0 && ListItems[0].gameObject.activeSelf)
                {
                    ListItems[0].OnSelectHero();
                }
            }
        }

        /// <summary>
        /// Assigned as the panel's close callback; it only sends the toggle-off message, whereas
        /// OnCloseEquipmentPanel also closes the panel itself.
        /// </summary>
        public void OnEquipmentPanelClosed()
        {
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", false, "HERO_LIST");
        }

        public void OnCloseEquipmentPanel()
        {
            if (EquipmentPanel != null)
            {
                EquipmentPanel.ClosePanel();
            }
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_CONFIG_TAB_VISUALIZE", false, "HERO_LIST");
        }

        /// <summary>
        /// Entry point for a toggle control: true opens and populates the panel, false closes it.
        /// </summary>
        public void OnToggleEquipmentPanel(bool value)
        {
            if (value)
            {
                OnOpenEquipmentPanel();
            }
            else
            {
                OnCloseEquipmentPanel();
            }
        }
    }
}
