/*
 * Runs the main-menu troop preselection. At Awake it draws every configured TroopData in random
 * order, clones it and trims its abilities. For each one it builds a focus avatar, a selected-slot
 * avatar and a disabled preview troop parked far above the spawn point. The arrows and focus
 * messages move CurIndex, and UpdateUI shows that item's troop, avatar, stat points, ability icons
 * and toggle. The toggle and the slot messages keep _listSelectedData in step with each item's
 * Selected flag, up to MaxTroopCount. The battle button fills the shared GameData troop list and
 * loads a battle scene, using a static list to carry the previous level's picks into level 2.
 */
using Mivador.Unit;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.MainMenu
{
    /// <summary>
    /// 主菜单 军队预选
    /// </summary>
    public class MainMenuTroopDataPrepare : MonoBehaviour
    {
        /// <summary>
        /// Static so it persists across scene loads. The value 2 switches to second-level mode: two
        /// picks, hidden extra-troop objects, ladder abilities kept, previous picks added, and the
        /// Battle2 scene.
        /// </summary>
        public static int NextLevelIndex = 1;

        public class MainMenuTroopDataPrepareItem
        {
            public Troop TheTroop;
            public bool Selected;
            public TroopData Data;
            public GameObject Avatar;
            public GameObject AvatarTroopSelected; // troop头像
            public List<GameObject> ListSiegeMachindeIcon = new List<GameObject>(); // 数据
        }

        /// <summary>
        /// GenerateRandomData drains this list completely at Awake, so after that it is empty.
        /// </summary>
        public List<TroopData> ListTroopData = new List<TroopData>(); // 用于随机挑选
        [HideInInspector]
        public List<MainMenuTroopDataPrepareItem> ListAllData = new List<MainMenuTroopDataPrepareItem>();
        /// <summary>
        /// The cap is enforced only by disabling the toggle in UpdateUI once this many items are
        /// selected and the focused item is not one of them.
        /// </summary>
        protected int MaxTroopCount = 4;
        private List<MainMenuTroopDataPrepareItem> _listSelectedData = new List<MainMenuTroopDataPrepareItem>();
        /// <summary>
        /// Static so it outlives the menu scene. Launching from any level other than 2 replaces it
        /// with the current picks, and launching in level 2 consumes it and empties it.
        /// </summary>
        private static List<MainMenuTroopDataPrepareItem> _listPreLevelSelectedData = new List<MainMenuTroopDataPrepareItem>();

        [HideInInspector]
        public List<TroopData> ListTroopGameData = new List<TroopData>(); // 最终挑选得到的Troop数据

        public Text TeamCountTxt;
        public GameObject AdditionTroop1, AdditionTroop2;

        public Button Battle; // 油桶

        public Transform TroopSpawnPos;

        // 数据
        public MainMenuStatusPoints TroopAttack;
        public MainMenuStatusPoints TroopHP;
        public MainMenuStatusPoints TroopMoveSpeed;
        public MainMenuStatusPoints TroopAttackSpeed;
        public MainMenuStatusPoints TroopBuildingDamage;
        [Header("英雄数据")]
        public MainMenuStatusPoints HeroAttack;
        public MainMenuStatusPoints HeroHP;

        [Header("攻城器图标")]
        public Image IconSiegeMachine1;
        public Image IconSiegeMachine2;

        public Mivador.UI.TroopAbilityUIBtn Tips1;
        public Mivador.UI.TroopAbilityUIBtn Tips2;

        [HideInInspector]
        public int CurIndex;
        public Button LeftArrow, RightArrow;

        [Header("当前队伍")]
        public Text TeamIndexIndicator;

        [Header("英雄头像位置")]
        public Transform HeroAvatarContainder;

        [Header("部队是否选中")]
        public Toggle ToggleTroopSelected;
        public Text TxtSelected;

        public List<MainMenuTroopSelected> ListTroopSelected = new List<MainMenuTroopSelected>();

        private void Awake()
        {
            if (NextLevelIndex == 2)
            {
                MaxTroopCount = 2;
                // Level 2 asks for two more teams and hides the extra-troop objects.
                this.TeamCountTxt.text = "请再选择 2 支援军队伍一同出战";
                this.AdditionTroop1.SetActive(false);
                this.AdditionTroop2.SetActive(false);
            }
            else
            {
                MaxTroopCount = 4;
            }
            GameUtility.Clear();
            Share<MessageCenter>.shared.Register(this);
            GenerateRandomData();

            Battle.onClick.AddListener(() => {
                // Launching requires at least one pick, matching Battle.enabled below.
                if (_listSelectedData.Count > 0)
                {
                    Singleton<GameData>.shared.ListTroopData.Clear();
                    // In level 2, GameData gets the stored earlier picks first and then the
                    // current ones, for example 4 + 2 = 6 entries.
                    if (NextLevelIndex == 2) // 上一关的队伍
                    {
                        foreach (var data in _listPreLevelSelectedData)
                        {
                            Singleton<GameData>.shared.ListTroopData.Add(data.Data);
                        }
                        _listPreLevelSelectedData.Clear();
                    }
                    else
                    {
                        // Outside level 2 the current picks are remembered for a later level-2
                        // menu. They are item references, so their Data stays reachable after this
                        // scene unloads.
                        _listPreLevelSelectedData.Clear();
                        _listPreLevelSelectedData.AddRange(_listSelectedData);
                    }

                    foreach (var data in _listSelectedData)
                    {
                        Singleton<GameData>.shared.ListTroopData.Add(data.Data);
                    }
                    GameUtility.Clear();
                    if (NextLevelIndex == 2)
                    {
                        GameUtility.LoadScene("Battle2");
                    }
                    else
                    {
                        GameUtility.LoadScene("Battle");
                    }
                }
            });

            LeftArrow.onClick.AddListener(() => { this.DecreaseIndex(); });
            RightArrow.onClick.AddListener(() => { this.IncreaseIndex(); });

            ToggleTroopSelected.onValueChanged.AddListener((sel) =>
            {
                // The toggle writes the focused item's flag. Contains prevents a second entry when
                // the listener fires again after UpdateUI assigns isOn.
                ListAllData[this.CurIndex].Selected = sel;
                if (sel)
                {
                    if (!_listSelectedData.Contains(ListAllData[this.CurIndex]))
                    {
                        _listSelectedData.Add(ListAllData[this.CurIndex]);
                    }
                }
                else
                {
                    _listSelectedData.Remove(ListAllData[this.CurIndex]);
                }
                UpdateSelectedTeamUI();
                Battle.enabled = _listSelectedData.Count > 0;
            });

            UpdateUI();
            UpdateSelectedTeamUI();
        }

        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        [OnMessage("WM.MAINMENU.TEAMSELECTED.FOCUS.CHANGED")]
        void OnMsgFocusChanged(object w, object l)
        {
            // The first argument is the item a selected slot was bound to, or null for an empty
            // slot. The matching uses reference equality, and refresh errors are swallowed.
            if (null == w)
            {
                return;
            }
            for (int i=0;i< ListAllData.Count;++i)
            {
                if (ListAllData[i] == w)
                {
                    this.CurIndex = i;
                    try
                    {
                        this.UpdateUI();
                        this.UpdateSelectedTeamUI();
                    }
                    catch
                    { }
                    break;
                }
            }
        }

        [OnMessage("WM.MAINMENU.TEAMSELECTED.CHANGED")]
        void OnMsg(object w, object l)
        {
            // A slot's cancel has already cleared its item's Selected flag. If the focused item
            // still matches the toggle, unselected items are pruned here. Otherwise assigning isOn
            // fires the toggle listener, which removes the focused item itself. For example,
            // cancelling the focused selected item sets isOn false, and the listener drops it.
            if (ListAllData[this.CurIndex].Selected == ToggleTroopSelected.isOn)
            {
                for (int i = _listSelectedData.Count - 1; i >= 0; --i)
                {
                    if (!_listSelectedData[i].Selected)
                    {
                        _listSelectedData.RemoveAt(i);
                    }
                }
                this.UpdateSelectedTeamUI();
            }
            else
            {
                ToggleTroopSelected.isOn = ListAllData[this.CurIndex].Selected;
            }
            // After any cancel the count is below the cap, so the toggle can be used again.
            ToggleTroopSelected.enabled = true;
        }

        private void GenerateRandomData()
        {
            ListAllData.Clear();
            // Picking a random index and removing it draws without replacement, so every TroopData
            // appears once in shuffled order.
            while(ListTroopData.Count > 0)
            {
                // 随机
                int r = UnityEngine.Random.Range(0, ListTroopData.Count);
                var originalData = ListTroopData[r];
                ListTroopData.RemoveAt(r);

                // Trimming abilities works on the clone, so the configured TroopData keeps all of
                // its abilities.
                TroopData data = originalData.Clone();
                if (NextLevelIndex != 2) // 只有第二关可以让梯子单位上场
                {
                    // The loop runs backwards so RemoveAt does not shift unvisited entries. Ladder
                    // abilities are recognised by their prefab name.
                    for (int i = data.ListAbility.Count - 1; i >= 0; --i)
                    {
                        if (data.ListAbility[i].Prefab.name.Contains("AbilityLadder"))
                        {
                            data.ListAbility.RemoveAt(i);
                        }
                    }
                }

                // 随机带入能力
                int r2 = UnityEngine.Random.Range(1, 3);
                // Random.Range with ints excludes the upper bound, so r2 is 1 or 2. With 3
                // abilities and r2 = 1, two randomly chosen abilities are removed.
                while(data.ListAbility.Count > r2)
                {
                    data.ListAbility.RemoveAt(
                        UnityEngine.Random.Range(0, data.ListAbility.Count));
                }
                if (data.ListAbility.Count > 0)
                {
                    foreach(var ab in data.ListAbility)
                    {
                        // Init is called on the component of the ability prefab asset, not on an
                        // instance.
                        var ta = ab.Prefab.GetComponent<ITroopAbility>();
                        if (null != ta)
                        {
                            ta.Init();
                        }
                    }
                }

                var dataItem = new MainMenuTroopDataPrepareItem();
                dataItem.Data = data;
                // The focus avatar sits in the hero container at double scale and stays hidden
                // until UpdateUI focuses this item. Its images ignore raycasts so they do not
                // swallow clicks.
                dataItem.Avatar = Instantiate(data.PrefabAvatar);
                var images = dataItem.Avatar.GetComponentsInChildren<Image>();
                foreach(var im in images)
                {
                    im.raycastTarget = false;
                }
                dataItem.Avatar.transform.SetParent(HeroAvatarContainder);
                dataItem.Avatar.transform.localScale = Vector3.one * 2;
                dataItem.Avatar.transform.localPosition = Vector3.zero;
                dataItem.Avatar.SetActive(false);

                // The second copy stays unparented and hidden until UpdateSelectedTeamUI hands it
                // to a slot.
                dataItem.AvatarTroopSelected = Instantiate(data.PrefabAvatar);
                dataItem.AvatarTroopSelected.SetActive(false);
                images = dataItem.AvatarTroopSelected.GetComponentsInChildren<Image>();
                foreach (var im in images)
                {
                    im.raycastTarget = false;
                }

                // 军队
                dataItem.TheTroop = TroopSpawn.Spawn(dataItem.Data.PrefabTroop, 0,
                    dataItem.Data, TroopSpawnPos.position, Vector2Int.zero, true);
                // The preview troop keeps its formation but has battle logic, the troop component
                // and its NavMeshAgent switched off. Its units are re-parented under it at their
                // formation offsets, with their battle objects deactivated, so it only serves as a
                // static display.
                dataItem.TheTroop.UpdateTroopFormation();
                dataItem.TheTroop.BattleEnable = false;
                dataItem.TheTroop.enabled = false;
                dataItem.TheTroop.transform.SetParent(TroopSpawnPos);
                dataItem.TheTroop.transform.localPosition = Vector3.zero;
                dataItem.TheTroop.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
                foreach (var u in dataItem.TheTroop.Units)
                {
                    u.transform.SetParent(dataItem.TheTroop.transform);
                    u.enabled = false;
                    u.GetComponentInChildren<TroopUnitBattleBase>().gameObject.SetActive(false);
                    u.transform.localPosition = u.PositionOffsetInTroop;
                }

                // 挪走
                var pos = new Vector3(0, 1000, 0);
                // Parked 1000 units up so it is out of view; UpdateUI moves only the focused troop
                // back to the spawn point.
                dataItem.TheTroop.transform.localPosition = pos;

                ListAllData.Add(dataItem);
            }
        }

        public void IncreaseIndex()
        {
            int originalIndex = this.CurIndex;
            // The index clamps instead of wrapping, so pressing at the last item changes nothing
            // and skips the refresh.
            this.CurIndex = Mathf.Min(this.CurIndex + 1, ListAllData.Count - 1);
            if (originalIndex != this.CurIndex)
            {
                UpdateUI();
            }
        }

        public void DecreaseIndex()
        {
            int originalIndex = this.CurIndex;
            this.CurIndex = Mathf.Max(this.CurIndex - 1, 0);
            if (originalIndex != this.CurIndex)
            {
                UpdateUI();
            }
        }

        private void UpdateUI()
        {
            int allCount = ListAllData.Count;

            // For example, the first of five items reads "1/5".
            TeamIndexIndicator.text = string.Format("{0}/{1}", this.CurIndex + 1, allCount);
            for (int i = 0; i < allCount; ++i)
            {
                var t = ListAllData[i];
                t.Avatar.SetActive(i == this.CurIndex);
                t.TheTroop.transform.localPosition = i == this.CurIndex ? Vector3.zero : new Vector3(0, 1000, 0);
            }

            // With no items this indexing throws, since CurIndex 0 is out of range.
            var data = ListAllData[this.CurIndex];

            LeftArrow.gameObject.SetActive(this.CurIndex > 0);
            RightArrow.gameObject.SetActive(this.CurIndex < this.ListAllData.Count - 1);

            try
            {
                var unit = data.Data.PrefabTroopUnit.GetComponent<TroopUnit>();
                // A stat bar shows value / 50 rounded, e.g. DefaultDamage 120 gives 2 points,
                // further clamped to the bar's point count. Each try block leaves its bar at the
                // previous value if a component is missing.
                TroopAttack.PointCount = Mathf.RoundToInt(unit.DefaultDamage / 50.0f);
            }
            catch
            { }
            try
            {
                var unit = data.Data.PrefabTroopUnit.GetComponent<IUnitHealth>();
                TroopHP.PointCount = Mathf.RoundToInt(unit.HP / 50.0f);
            }
            catch
            { }
            try
            {
                var agent = data.Data.PrefabTroop.GetComponent<UnityEngine.AI.NavMeshAgent>();
                // Move speed uses a divisor of 2, e.g. speed 6 gives 3 points.
                TroopMoveSpeed.PointCount = Mathf.RoundToInt(agent.speed / 2.0f);
            }
            catch
            { }
            try
            {
                data.Data.PrefabTroopUnit.GetComponentInChildren<TroopUnitBattleBase>();
            }
            catch
            { }
            try
            {
                // Building damage is the highest AttackStars among the item's abilities, or 0 when
                // it has none.
                int damage = 0;
                foreach (var i in data.Data.ListAbility)
                {
                    var ta = i.Prefab.GetComponent<ITroopAbility>();
                    if (null != ta)
                    {
                        damage = Mathf.Max(damage,
                            ta.AttackStars);
                    }
                }
                TroopBuildingDamage.PointCount = damage;
            }
            catch
            { }

            // Trimming leaves at most two abilities, so two icons and two tips cover them all.
            // Icons for missing abilities are hidden by UpdateImage.
            this.UpdateImage(IconSiegeMachine1,
                data.Data.ListAbility.Count >= 1 ? data.Data.ListAbility[0].Prefab.GetComponent<TroopAbilityBase>().DataUIIcon: null);
            this.UpdateImage(IconSiegeMachine2,
                data.Data.ListAbility.Count >= 2 ? data.Data.ListAbility[1].Prefab.GetComponent<TroopAbilityBase>().DataUIIcon : null);

            this.Tips1.Ability = data.Data.ListAbility.Count >= 1 ? data.Data.ListAbility[0].Prefab.GetComponent<TroopAbilityBase>() : null;
            this.Tips2.Ability = data.Data.ListAbility.Count >= 2 ? data.Data.ListAbility[1].Prefab.GetComponent<TroopAbilityBase>() : null;
            // Any open ability tip is hidden because it may describe the previously focused item.
            if (CurrentBaseT<UI.TroopAbilityTips>.current != null)
            {
                CurrentBaseT<UI.TroopAbilityTips>.current.HideTip();
            }

            try
            {
                var unit = data.Data.PrefabHero.GetComponent<TroopUnit>();
                HeroAttack.PointCount = Mathf.RoundToInt(unit.DefaultDamage / 50.0f);

                var health = unit.GetComponent<IUnitHealth>();
                // Hero HP uses a divisor of 400, e.g. HP 1200 gives 3 points.
                this.HeroHP.PointCount = Mathf.RoundToInt(health.HP / 400f);
            }
            catch
            { }

            // Assigning isOn fires the toggle listener when the value differs, which re-syncs
            // _listSelectedData with this item's flag.
            ToggleTroopSelected.isOn = data.Selected;
            // When the team is full, an unselected item cannot be toggled on, while a selected one
            // can still be toggled off.
            if (_listSelectedData.Count == MaxTroopCount && !ToggleTroopSelected.isOn)
            {
                ToggleTroopSelected.enabled = false;
            }
            else
            {
                ToggleTroopSelected.enabled = true;
            }

            Battle.enabled = _listSelectedData.Count > 0;
        }

        private void UpdateSelectedTeamUI()
        {
            // The label is empty for a selected item. Otherwise it shows the full-team text at the
            // cap and the choose-a-team prompt below it.
            if (_listSelectedData.Count == MaxTroopCount)
            {
                TxtSelected.text = ToggleTroopSelected.isOn ? "" : "队伍已满";
            }
            else
            {
                TxtSelected.text = ToggleTroopSelected.isOn ? "" : "选择队伍";
            }

            // Slot i shows the i-th pick in selection order, and spare slots are cleared. Picks
            // beyond the number of slots are not shown.
            for (int i = 0; i < ListTroopSelected.Count; ++i)
            {
                var dis = ListTroopSelected[i];
                if (i < _listSelectedData.Count)
                {
                    dis.UpdateUI(_listSelectedData[i].AvatarTroopSelected, _listSelectedData[i]);
                }
                else
                {
                    dis.UpdateUI(null, null);
                }
            }

            // Selected-slot avatars of unselected items are hidden. Selected ones were just
            // re-parented into their slots.
            foreach (var d in this.ListAllData)
            {
                d.AvatarTroopSelected.SetActive(d.Selected);
            }
        }

        // Start is called before the first frame update
        void Start()
        {
        }

        private void UpdateImage(Image img, Sprite sp)
        {
            img.gameObject.SetActive(sp != null);
            if (null == sp)
            {
                return;
            }
            img.sprite = sp;
            var rect = img.GetComponent<RectTransform>();
            // The image is sized to the full texture's pixel dimensions, not to the sprite's
            // rectangle.
            rect.sizeDelta = new Vector2(sp.texture.width, sp.texture.height);
        }
    }
}
