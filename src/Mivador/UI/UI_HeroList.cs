/*
 * Keeps a pooled list of hero rows for the current save slot of the parent UI_Scene_HeroConfigure
 * and reacts to message-center messages. UpdateHeroList grows the pool to the hero count and hides
 * every row. It then fills and reveals one row per hero with its name, portrait, dog tag, fatigue
 * and readiness. OnHeroSelectionChange snapshots the scene and loads the chosen hero into the
 * scene's temporary copy. _lastHeroIndex remembers that choice for the deselect and dismiss
 * messages. Row order mirrors ListHeroes order, so removals delete the same index from both lists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace Mivador.UI
{
    public class UI_HeroList : MonoBehaviour
    {
        [HideInInspector]
        public UI_Scene_HeroConfigure USHCF;
        public GameObject PrefabHeroItem;
        public RectTransform RootHeroList;
        /// <summary>
        /// Row i matches ListHeroes[i] after each refresh. Only the dismiss handlers remove rows.
        /// </summary>
        private List<GameObject> _listHeroItem = new List<GameObject>();
        public Material M_Gray;
        private HeroSaveData _HeroData = new HeroSaveData();
        /// <summary>
        /// -1 means no selection. Selection handlers set it; deselect, dismiss and slot load reset
        /// it.
        /// </summary>
        private int _lastHeroIndex = -1;//上一次选中的英雄索引
        [SerializeField]
        private bool ShowHealthBar = true;
        [SerializeField]
        private bool ShowHeroStatus = true;
        [SerializeField]
        private bool ShowDogTag = true;
        private void Awake()
        {
            USHCF = GetComponentInParent<UI_Scene_HeroConfigure>();
            // Registering lets the OnMessage methods below receive messages; OnDestroy undoes it.
            Share<MessageCenter>.shared.Register(this);
        }
        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        private void Start()
        {
        }

        /// <summary>
        /// Heroes that are not available lose their battle readiness before drawing, so their ready
        /// icon stays hidden.
        /// </summary>
        private void CheckHeroesStatus()
        {
            foreach (var obj in USHCF.CurrentSlot.ListHeroes)
            {
                if (false == obj.IsHeroAvailable())
                {
                    obj.IsReadyForBattle = false;
                }
            }
        }

        [OnMessageAttribute("WM_UI_REFRESH_HERO_LIST")]
        private void UpdateHeroList(object w = null, object l = null)
        {
            if (ShowHeroStatus)
            {
                CheckHeroesStatus();
            }

            #region 生成英雄条
            // For example, with 3 pooled rows and 5 heroes, two rows are created with Index 3 and
            // 4. The pool never shrinks here.
            while (_listHeroItem.Count < USHCF.CurrentSlot.ListHeroes.Count)
            {
                var go = Instantiate(PrefabHeroItem);
                go.GetComponent<UI_HeroList_Item>().Index = _listHeroItem.Count;
                _listHeroItem.Add(go);
                go.transform.SetParent(RootHeroList);
                go.transform.localScale = Vector3.one;
                go.SetActive(true);
            }
            #endregion
            // Rows beyond the hero count stay hidden. With 5 rows and 3 heroes, rows 3 and 4 are
            // not re-shown by the loop.
            _listHeroItem.ForEach(e => e.SetActive(false));//先隐藏所有的
            var index = 0;
            foreach (var hero in USHCF.CurrentSlot.ListHeroes)
            {
                #region 确保生成了英雄头像
                // The portrait must exist before its avatar textures are read at the end of this
                // loop.
                hero.CustomizedPortrait.GeneratePortrait();
                #endregion
                _listHeroItem[index].SetActive(true);
                #region 更新英雄的狗牌情况
                var dg = _listHeroItem[index].GetComponentInChildren<UI_Hero_DogTags>();
                if (ShowDogTag && null != dg)
                {
                    dg.Hero = hero;
                    dg.UpdateUI();
                }
                #endregion
                var ui_hero = _listHeroItem[index].GetComponent<UI_HeroList_Item>();
                // Reassigned on every refresh because removals shift heroes to lower positions.
                ui_hero.Index = index;
                ui_hero.TxtName.text = hero.CustomizedPortrait.CharacterName;
                if (ShowHeroStatus)
                {
                    ui_hero.HeroStatus.UpdateStatus(hero);
                    // Unavailable heroes have both images drawn with the gray material.
                    if (hero.IsHeroAvailable())
                    {
                        ui_hero.Normal.material = null;
                        ui_hero.Highlight.material = null;
                    }
                    else
                    {
                        ui_hero.Normal.material = M_Gray;
                        ui_hero.Highlight.material = M_Gray;
                    }
                    ui_hero.ImgReady.gameObject.SetActive(hero.IsReadyForBattle);
                }
                else
                {
                    // Clears materials so a pooled row does not keep gray from an earlier use.
                    ui_hero.Normal.material = null;
                    ui_hero.Highlight.material = null;
                }
                MivadorTextureUtility.UpdateImage(ui_hero.Normal, hero.CustomizedPortrait.TAvatar);
                MivadorTextureUtility.UpdateImage(ui_hero.Highlight, hero.CustomizedPortrait.TAvatarHighlight);
                index++;
            }
        }

        [OnMessageAttribute("WM_UI_HERO_DESELECTALL")]
        private void OnMsgHeroSelect(object w, object l)
        {
            // An out-of-range index means nothing is selected, so there is nothing to clear.
            if (_lastHeroIndex < 0 || _lastHeroIndex >= _listHeroItem.Count)
            {
                _lastHeroIndex = -1;
                return;
            }
            foreach (var go in _listHeroItem)
            {
                // Clears the toggle on every row, not only the last selected one.
                go.GetComponentInChildren<Toggle>().isOn = false;
            }
            _lastHeroIndex = -1;
        }
        /// <summary>
        /// 更新是否可上阵的状态
        /// </summary>
        [OnMessageAttribute("WM_UI_HERO_READY")]
        private void OnMsgHeroReadyForBattle(object w, object l)
        {
            try
            {
                // Rows and heroes are paired by position. If there are more heroes than rows, the
                // lookup throws and the empty catch ends the update silently.
                int index = 0;
                foreach (var hero in USHCF.CurrentSlot.ListHeroes)
                {
                    _listHeroItem[index++].GetComponent<UI_HeroList_Item>().ImgReady.gameObject.SetActive(hero.IsReadyForBattle);
                }
            }
            catch { }
        }
        /// <summary>
        /// 切换存档档案之后重置
        /// </summary>
        [OnMessageAttribute("WM_UI_LOAD_SLOT")]
        private void OnMsgLoadGame(object w, object l)
        {
            // Cleared before the refresh so no old position carries over to the new slot's heroes.
            _lastHeroIndex = -1;
            UpdateHeroList();
            var G = GetComponent<ToggleGroup>();
            // Toggles found on are forced off. Only when none is on does the method reset the
            // selection itself with index -1.
            if (G.AnyTogglesOn())
            {
                foreach (var toggle in G.ActiveToggles())
                {
                    toggle.isOn = false;//强行关掉
                }
            }
            else
            {
                OnHeroSelectionChange(-1);
            }
        }

        /// <summary>
        /// Snapshots the scene before the current hero changes. It then sends the index on,
        /// including -1, which UI_Hero_Tabs reads as a deselection.
        /// </summary>
        public void OnHeroSelectionChange(int index)
        {
            USHCF.SnapShot();
            _lastHeroIndex = index;
            try
            {
                // Out-of-range indexes give null; for example, -1, or 5 when there are 3 heroes.
                // Null makes an empty temporary hero and clears CurrentHero.
                HeroSaveData hero = index >= 0 && index < USHCF.CurrentSlot.ListHeroes.Count ? USHCF.CurrentSlot.ListHeroes[index] : null;
                if (null == hero)
                {
                    USHCF.CurrentHeroTmp = new HeroSaveData();
                    USHCF.CurrentHero = null;
                }
                else
                {
                    // Edits then go to the temporary copy, while CurrentHero still refers to the
                    // stored hero.
                    USHCF.CurrentHeroTmp.CopyDataFrom(hero);
                    USHCF.CurrentHero = hero;
                }
            }
            catch { }
            Share<MessageCenter>.shared.SendMessage("WM_UI_HERO_SELECTION_CHANGE", index, null);
        }

        public void OnMercenarySelectionChange(int index)
        {
            _lastHeroIndex = index;
            try
            {
                HeroSaveData index_hero = index >= 0 && index < USHCF.CurrentSlot.ListHeroes.Count ? USHCF.CurrentSlot.ListHeroes[index] : null;
                // Finds the same hero in the tavern list by HeroID, giving -1 if absent. If
                // index_hero is null, the lambda throws, the catch swallows it and neither message
                // is sent.
                var ml_index = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListTavernHeroes.FindIndex(e => e?.HeroID == index_hero.HeroID);
                Share<MessageCenter>.shared.SendMessage("WM_UI_HERO_SELECTION_CHANGE", index, null);
                Share<MessageCenter>.shared.SendMessage("WM_UI_MERCENARY_TAVERN_HERO_SELECT", ml_index, true);//走正常的按钮，会重置英雄状态
            }
            catch { }
        }

        [OnMessageAttribute("WM_UI_DISMISS_CURRENT_HERO")]
        private void OnMsgDismissCurrentHero(object w, object l)
        {
            // Acts on the row last selected, because the dismiss dialog sends no hero.
            if (_lastHeroIndex < 0 || _lastHeroIndex >= _listHeroItem.Count)
            {
                _lastHeroIndex = -1;
                return;
            }
            var index = _lastHeroIndex;
            var delobj = _listHeroItem[index];
            var toggle = delobj.GetComponentInChildren<Toggle>();
            // The toggle is switched off before the row is destroyed.
            if (toggle)
            {
                toggle.isOn = false;
            }
            // The row and the hero are removed at the same index so the two lists stay aligned.
            // UpdateHeroList then renumbers the remaining rows.
            _listHeroItem.RemoveAt(index);
            USHCF.CurrentSlot.ListHeroes.RemoveAt(index);
            Destroy(delobj);
            UpdateHeroList();
            _lastHeroIndex = -1;
        }
        [OnMessageAttribute("WM_UI_DISMISS_TARGET_HERO")]
        private void OnMsgDismissTargetHero(object w, object l)
        {
            // A null payload, or no heroes in the current save slot, ends the message with no
            // change.
            if (null == w
                || null == Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListHeroes
                || Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListHeroes.Count == 0)
            {
                return;
            }
            var dismisshero = new HeroSaveData();
            dismisshero.CopyDataFrom(w as HeroSaveData);
            // Positions found in GameSaveMgr's current slot are used on both the row pool and
            // USHCF.CurrentSlot.ListHeroes, so all three lists are expected to line up.
            for (int i = 0; i < Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListHeroes.Count; i++)
            {
                if (dismisshero.HeroID == Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListHeroes[i].HeroID)
                {
                    var index = i;
                    var delobj = _listHeroItem[index];
                    var toggle = delobj.GetComponentInChildren<Toggle>();
                    if (toggle)
                    {
                        toggle.isOn = false;
                    }
                    _listHeroItem.RemoveAt(index);
                    USHCF.CurrentSlot.ListHeroes.RemoveAt(index);
                    Destroy(delobj);
                    UpdateHeroList();
                }
            }
        }
    }
}
