/*
 * Holds the serialized data for map node events: event collections with their opening rules, and
 * event entries with battle, dialog and choice links. It also holds battles, loot tables and a
 * per-collection progress record. Most data classes have a SerializeInit/Init pair, which the
 * collection fans out to its events, battles and loots. SerializeInit turns asset references into
 * keys or copied data for storage, and Init clears or rebuilds runtime caches from them.
 * GetFirstEvent picks the opening event from condition checks. Loot is applied through
 * MapNodeLootItem.ApplyLootToChess, which changes a chess piece's inventory, heroes or resources
 * and reports each gain or loss to the loot reveal UI.
 */
using Homebrew;
using Mivador.UI;
using Mivador.Unit;
using LORVIRA.Equipment;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Mivador.Unit.HeroKeys;

namespace Mivador.Campaign
{
    /// <summary>
    /// 地图节点事件ScriptableObject
    /// </summary>
    [CreateAssetMenu(menuName = "Node Map/Node Event")]
    public class MapNodeEvent : ScriptableObject
    {
        /// <summary>事件条目</summary>
        public MapNodeEventItemCollection Events;
    }

    #region Class：MapNodeEventProgress 事件记录
    /// <summary>
    /// Progress record for one event collection. The constructor sets only the key, so the other
    /// fields start empty or false.
    /// </summary>
    [Serializable]
    /// <summary>
    /// 事件记录
    /// </summary>
    public class MapNodeEventProgress
    {
        public MapNodeEventProgress(string key) { EventKey = key; }
        /// <summary>事件集的Key</summary>
        public string EventKey;

        /// <summary>当前正在进行的事件条目ID</summary>
        public string CurrentEventItemID;

        /// <summary>当前物品用于接受战利品的棋子ID</summary>
        public string LootReceiverID;

        /// <summary>当前的事件条目已经完成</summary>
        public bool CurrentEventComplete;
    }
    #endregion

    #region Class：MapNodeEventItemCollection 地图节点事件条目集
    /// <summary>
    /// Groups the events, battles and loots of one node event with the rules for which event opens
    /// it. ListConditions is not set in the inspector; MapNodeEventMgr fills it at runtime.
    /// </summary>
    [Serializable]
    /// <summary>
    /// 地图节点事件条目集
    /// </summary>
    public class MapNodeEventItemCollection
    {
        /// <summary>
        /// GetFirstEvent checks these entries in list order, and the first entry whose conditions
        /// all hold decides the opening event.
        /// </summary>
        [Header("触发时最先显示的事件，默认为事件0")] public List<ItemInitEventCondition> ListInitEvents;
        [System.Serializable]
        public class ItemInitEventCondition
        {
            [Header("事件的Event ID")]
            public string TriggeredEventID;
            [Header("事件被触发需满足的条件")]
            public List<MapNodeEventCondition> Conditions;
        }
        #region Property
        /// <summary>
        /// 地图事件
        /// </summary>
        public List<MapNodeEventItem> ListEvents;
        /// <summary>战利品事件项</summary>
        public List<MapNodeEventLoot> ListLoots;
        /// <summary>战斗事件项</summary>
        public List<MapNodeEventBattleItem> ListBattles;

        /// <summary>
        /// 事件条件
        /// </summary>
        [HideInInspector] public List<MapNodeEventConditionListener> ListConditions;
        #endregion

        #region Method
        /// <summary>
        /// Passes SerializeInit to every event, battle and loot. ListEvents, ListBattles and
        /// ListLoots must all be non-null, both here and in Init.
        /// </summary>
        public void SerializeInit()
        {
            foreach (var item in ListEvents)
            {
                item.SerializeInit();
            }
            foreach (var item in ListBattles)
            {
                item.SerializeInit();
            }
            foreach (var item in ListLoots)
            {
                item.SerializeInit();
            }
        }
        /// <summary>
        /// 初始化事件集
        /// </summary>
        public void Init()
        {
            foreach (var item in ListEvents)
            {
                item.Init();
            }
            foreach (var item in ListBattles)
            {
                item.Init();
            }
            foreach (var item in ListLoots)
            {
                item.Init();
            }
        }

        /// <summary>
        /// 获取默认的第一个事件
        /// </summary>
        /// <returns></returns>
        public MapNodeEventItem GetFirstEvent()
        {
            // A null or empty event list returns null before ListInitEvents is read.
            if (ListEvents == null)
                return null;
            if (ListEvents.Count == 0)
                return null;
            // ListInitEvents and each entry's Conditions must be non-null. An entry with no
            // conditions always matches, so it acts as a default for the entries after it.
            // Example: entry A needs key x to be true and entry B has no conditions; with x false
            // in MapNodeMgr, A is skipped and B's event is returned.
            foreach (var cond in ListInitEvents)
            {
                bool condMeet = true;
                foreach (var cond2 in cond.Conditions)
                {
                    if (!cond2.Satisfied)
                    {
                        condMeet = false;
                        break;
                    }
                }
                if (condMeet)
                    return ListEvents.Find(e => e.EventID == cond.TriggeredEventID);
            }
            // Reached only when no init entry matches, which includes an empty ListInitEvents.
            return ListEvents[0];
        }
        #endregion
    }
    #endregion

    #region Class：MapNodeEventItem 地图节点事件项
    [Serializable]
    /// <summary>
    /// 地图节点事件项
    /// </summary>
    public class MapNodeEventItem
    {
        /// <summary>事件标志ID</summary>
        public string EventID;

        #region Battle
        //战斗
        /// <summary>关联战斗ID</summary>
        [Foldout("战斗")]
        public string BattleID;
        [Foldout("战斗")]
        /// <summary>战斗胜利后要执行的事件</summary>
        public MapNodeEventSelectionItem OnBattleWin;
        [Foldout("战斗")]
        /// <summary>战斗失败后要执行的事件</summary>
        public MapNodeEventSelectionItem OnBattleLose;
        #endregion

        #region Dialog
        //对白
        /// <summary>关联AVG对白ID</summary>
        [Foldout("对白")]
        public bool UseAVG;
        [Foldout("对白")]
        public AVGDialogItem _AVGDialog;

        [Foldout("对白")]
        public AVGDialog OverrideAVGDialog;

        /// <summary>
        /// An assigned AVGDialog asset takes priority over the inline _AVGDialog. Assigning a value
        /// stores it inline and drops the asset reference.
        /// </summary>
        public AVGDialogItem AVGDialog {
            get {
                if (OverrideAVGDialog != null)
                    return OverrideAVGDialog.Item;
                return _AVGDialog;
            }
            set {
                _AVGDialog = value;
                OverrideAVGDialog = null;
            }
        }
        /// <summary>对白结束后要执行的事件</summary>
        [Foldout("对白")]
        public MapNodeEventSelectionItem OnDialogOver;
        #endregion

        #region Main
        //主控
        /// <summary>事件标题</summary>
        public string EventTitle;
        /// <summary>
        /// 事件主要文本
        /// </summary>
        [TextArea]
        public string MainDialogue;

        /// <summary>
        /// 事件中使用的贴图
        /// </summary>
        [HideInInspector] public string KeyEventThumbnail;
        /// <summary>
        /// 事件中使用的贴图
        /// </summary>
        public SerializableTexture _EventThumbnail;

        /// <summary>
        /// 事件项中可以选择的选项
        /// </summary>
        public List<MapNodeEventSelectionItem> ListSelectionItem;
        /// <summary>
        /// 事件中使用的贴图
        /// </summary>
        public SerializableTexture EventThumbnail { 
            get { 
                // Loads the texture lazily through MapNodeMgr using KeyEventThumbnail, then caches
                // it in _EventThumbnail.
                if(_EventThumbnail == null)
                    _EventThumbnail = MapNodeMgr.TextureByKey(KeyEventThumbnail); 
                return _EventThumbnail; }
            // The setter reads value.TexKey, so it expects a non-null texture. It keeps the key in
            // step for later lookups.
            set { 
                _EventThumbnail = value; 
                KeyEventThumbnail = value.TexKey; } 
        }
        #endregion

        #region Method
        //数据
        public void SerializeInit()
        {
            // This self-assignment runs the getter and then the setter, which stores the texture's
            // key in KeyEventThumbnail.
            EventThumbnail = EventThumbnail;
            // The texture is handed to MapNodeMgr and the cached reference is cleared. Only the
            // key remains, so the next read loads the texture by key.
            MapNodeMgr.TryAddTexture(EventThumbnail);
            _EventThumbnail = null;
            // This self-assignment copies the override asset's dialog into _AVGDialog and clears
            // OverrideAVGDialog, so the item no longer depends on the asset.
            AVGDialog = AVGDialog;
            if (AVGDialog != null)
                AVGDialog.SerializeInit();
        }
        /// <summary>
        /// 拆出数据分项
        /// </summary>
        public void Init()
        {
            // Clears the cached thumbnail so that EventThumbnail reloads it from KeyEventThumbnail
            // on first use.
            _EventThumbnail = null;
            if (AVGDialog != null)
                AVGDialog.Init();
        }
        #endregion
    }
    #endregion

    #region Class: MapNodeEvnetSelectionItem 事件选项
    [Serializable]
    /// <summary>
    /// 事件选项
    /// </summary>
    public class MapNodeEventSelectionItem
    {
        /// <summary>
        /// 选项类型
        /// </summary>
        public EnumNodeEventSelectionType SelectionType;

        /// <summary>
        /// 选项文本
        /// </summary>
        public string SelectionTitle;
        /// <summary>
        /// 选择后要触发的事件ID字段值
        /// </summary>
        public string OnSelectEventID;
        /// <summary>
        /// 选择后要触发的战利品ID字段值
        /// </summary>
        public string OnSelectLootID;
        /// <summary>
        /// 此事件选项的触发条件
        /// </summary>
        [Header("该选项出现的条件")]
        public List<MapNodeEventCondition> ListSelectionCondition;
    }
    #endregion

    #region Class：MapNodeEventBattleItem
    /// <summary>
    /// 地图战斗项
    /// </summary>
    [Serializable]
    public class MapNodeEventBattleItem
    {
        /// <summary>
        /// 引用的战斗对象
        /// </summary>
        public MapNodeBattleProfileItem Battle { get => OverrideBattle != null && OverrideBattle != null ?  OverrideBattle.Battle : _Battle; set => _Battle = value; }
        /// <summary>
        /// 引用的战斗对象ID
        /// </summary>
        public string BattleID { get => Battle?.BattleID ?? ""; }
        /// <summary>
        /// 覆盖战斗的ScriptableObject
        /// </summary>
        public MapNodeBattle OverrideBattle;

        /// <summary>
        /// 本地储存的战斗
        /// </summary>
        public MapNodeBattleProfileItem _Battle;
        /// <summary>
        /// Battle = Battle stores the effective battle in _Battle. OverrideBattle stays set, so the
        /// getter still returns the override's data. Battle must be non-null here and in Init.
        /// </summary>
        public void SerializeInit()
        {
            Battle = Battle;
            Battle.SerializeInit();
        }
        /// <summary>
        /// 拆出数据分项
        /// </summary>
        public void Init()
        {
            Battle.Init();
        }
    }
    #endregion

    #region Class：MapNodeEventLoot
    /// <summary>
    /// 战利品
    /// </summary>
    [Serializable]
    public class MapNodeEventLoot
    {
        /// <summary>战利品ID</summary>
        public string LootID;

        /// <summary>战利品项</summary>
        public List<MapNodeLootItem> ListLootItems;
        public void Init()
        {
            foreach (var item in ListLootItems)
            {
                item.Init();
            }
        }
        public void SerializeInit()
        {
            foreach (var item in ListLootItems)
            {
                item.SerializeInit();
            }
        }
        /// <summary>
        /// Applies every loot item in list order, and each one posts its own entry to the loot
        /// reveal UI.
        /// </summary>
        public void ApplyLootToChess(MapChesspiece chess)
        {
            foreach (var item in ListLootItems)
            {
                item.ApplyLootToChess(chess);
            }
        }
    }
    #endregion

    #region Class：MapNodeLootItem
    /// <summary>
    /// 战利品项
    /// </summary>
    [Serializable]
    public class MapNodeLootItem
    {
        /// <summary>战利品类型</summary>
        public EnumLootType LootType;

        /// <summary>英雄战利品项</summary>
        [Header("战利品类型为Hero时，配置此项")]
        public LootHeroItem HeroItem;

        /// <summary>装备战利品项</summary>
        [Space(10)]
        [Header("战利品为Equipment时，配置此项")]
        public LootEquipmentItem EquipmentItem;

        /// <summary>资源战利品项</summary>
        [Space(10)]
        [Header("当战利品为Resource时，配置此项")]
        public LootResourceItem ResourceItem;
        /// <summary>
        /// Resource loot needs no preparation, so only the equipment and hero parts are
        /// initialised.
        /// </summary>
        public void Init()
        {
            if (EquipmentItem != null)
                EquipmentItem.Init();
            if (HeroItem != null)
                HeroItem.Init();
        }
        public void SerializeInit()
        {
            if (EquipmentItem != null)
                EquipmentItem.SerializeInit();
            if (HeroItem != null)
                HeroItem.SerializeInit();
        }
        /// <summary>
        /// While applying the loot to chess, builds a prefix, text and icon for the loot reveal UI.
        /// With a null chess nothing changes on the map, but an entry is still posted.
        /// </summary>
        public void ApplyLootToChess(MapChesspiece chess)
        {
            Sprite sprIcon = null;

            string Prefix = "获得了";
            string text = "";
            UI_NodeMapLootReveal.LootRevealItem item;
            switch (LootType)
            {
                case EnumLootType.Equipment:
                    // A missing EquipmentItem returns before anything reaches the UI.
                    if (EquipmentItem == null)
                        return;
                    if (chess != null)
                    {
                        // The count is passed in two arguments. The icon and text stay empty when
                        // EquipmentInventoryMgr does not know the equipment.
                        chess.AddInventory(EquipmentItem.EquipmentID, EquipmentItem.EquipmentCount,EquipmentItem.EquipmentCount);
                        var equipment = EquipmentInventoryMgr.current.FindEquipment(EquipmentItem.EquipmentID);
                        if (equipment != null) 
                        {
                            sprIcon = equipment.Icon;
                            text = equipment.EquipmentName + " x " + EquipmentItem.EquipmentCount.ToString();
                        }
                    }
                    break;
                case EnumLootType.Hero:
                    if (HeroItem == null)
                        return;
                    // SerializeInit refreshes the saved growth ID and ability list, and
                    // GetHeroSaveData then runs it again itself.
                    HeroItem.SerializeInit();

                    var heroData = HeroItem.GetHeroSaveData();
                    // The icon is built from the clipped clear avatar texture of the hero's
                    // generated portrait.
                    sprIcon = MivadorTextureUtility.SpriteFromTexture2D(MivadorTextureUtility.AutoClipHeroAvatarEmpty(heroData.CustomizedPortrait.TAvatar_Clear));
                    Prefix = HeroItem.HeroName;
                    text = "加入了队伍";

                    if (chess != null)
                        chess.AddHero(heroData);
                    break;
                case EnumLootType.Resource:
                    // The text shows the absolute amount and a negative value switches the prefix,
                    // while the chess piece receives the signed value. Example: Food at -5 gives
                    // the loss prefix, the text "食物 x 5" and AddFood(-5). ResourceItem must be
                    // non-null for this case.
                    text = " x " + Mathf.Abs(ResourceItem.ResourceValue).ToString();
                    if (ResourceItem.ResourceValue < 0)
                    {
                        Prefix = "损失了";
                    }
                    switch (ResourceItem.ResourceType)
                    {
                        case LootResourceItem.EnumRecourceType.Coin:
                            // Like the Equipment and Hero branches, resource loot is only applied
                            // when a chess piece is given.
                            if (chess != null) chess.AddCoin(ResourceItem.ResourceValue);
                            text = "金币" + text;
                            sprIcon = UI_NodeMapLootReveal.current.SprCoinIcon;
                            break;
                        case LootResourceItem.EnumRecourceType.Food:
                            if (chess != null) chess.AddFood(ResourceItem.ResourceValue);
                            text = "食物" + text;
                            sprIcon = UI_NodeMapLootReveal.current.SprFoodIcon;
                            break;
                        case LootResourceItem.EnumRecourceType.Unit:
                            if (chess != null) chess.AddUnit(ResourceItem.ResourceValue);
                            text = "兵员" + text; 
                            sprIcon = UI_NodeMapLootReveal.current.SprUnitIcon;
                            break;
                    }
                    break;
            }
            // A LootType that matches no case still posts an entry, with the default prefix, empty
            // text and no icon.
            item = new UI_NodeMapLootReveal.LootRevealItem(Prefix, text, sprIcon);
            UI_NodeMapLootReveal.current.OnNewLootGet(item);
        }
        /// <summary>
        /// Inspector definition of a hero reward, which GetHeroSaveData turns into HeroSaveData.
        /// The underscored fields hold the string and save forms that SerializeInit produces.
        /// </summary>
        [Serializable]
        /// <summary>
        /// 英雄战利品项
        /// </summary>
        public class LootHeroItem
        {
            #region 基础数据
            [Header("基础数据")]
            /// <summary>英雄名称</summary>
            public string HeroName;
            /// <summary>英雄的战斗类型</summary>
            public HeroKeys.HeroType HeroType;
            #endregion

            #region 英雄数值定义

            [Space(10)]
            [Header("英雄数值")]
            [Header("英雄成长数据")]
            /// <summary>英雄的成长数据</summary>
            public UnitPropertyGrowthData HeroGrowthData;

            /// <summary>隐藏的成长数据字段</summary>
            [HideInInspector] public string _HeroGrowthData;

            [Header("英雄等级")]
            /// <summary>英雄和等级</summary>
            public int HeroLevel;
            /// <summary>英雄单位的数量</summary>
            public int UnitCount = 12;

            [Header("英雄初始技能")]
            /// <summary>英雄拥有的技能</summary>
            public List<AbilityData> ListHeroAbilities;

            /// <summary>隐藏的技能数据字段</summary>
            [HideInInspector] public List<AbilitySaveData> _ListHeroAbilities;

            [Header("英雄初始装备")]
            /// <summary>英雄自定义初始装备</summary>
            public CustomUnitEquipments CustomEquipment;

            #endregion

            #region 英雄外观定义
            [Space(10)]
            [Header("外观数据")]
            [Header("英雄头像")]
            /// <summary>英雄外观</summary>
            public PortraitData CustomPortrait;

            [Header("英雄装备外观")]
            /// <summary>装备外观定义</summary>
            public CustomUnitEquipments HeroApperanceEquipment;
            #endregion

            #region Method
            //英雄战利品数据初始化
            //初始化部分
            public void SerializeInit()
            {
                // Unlike Init, this requires both equipment sets to be non-null, and
                // ListHeroAbilities as well.
                CustomEquipment.SerializeInit();
                HeroApperanceEquipment.SerializeInit();
                // Growth data is kept as its SpecialUnitID, or as an empty string when there is
                // none.
                if (HeroGrowthData != null)
                    _HeroGrowthData = HeroGrowthData.SpecialUnitID;
                else
                    _HeroGrowthData = "";

                // The saved ability list is rebuilt on every call, so repeated calls do not
                // duplicate entries. Null abilities are skipped.
                _ListHeroAbilities = new List<AbilitySaveData>();
                foreach (var item in ListHeroAbilities)
                {
                    if (item == null)
                        continue;
                    AbilitySaveData itemSave = new AbilitySaveData();
                    if (item.AbilityPrefab != null)
                        itemSave.AbilityName = item.AbilityPrefab.name;
                    else
                        itemSave.AbilityName = item.AbilityPrefabName;
                    // Without a prefab the type is left for GainAbility to look up by name.
                    if (item.AbilityPrefab != null)
                        itemSave.AbilityType = item.AbilityPrefab.AbilityType.ToString();

                    if (item.UseCustomProperty)
                    {
                        itemSave.Level = item.Level;
                        itemSave.Count = item.Count;
                    }
                    else
                    {
                        // Without custom properties the ability starts at level 1 with the
                        // prefab's DataMaxCount, if it has a prefab.
                        itemSave.Level = 1;
                        if (item.AbilityPrefab != null)
                            itemSave.Count = item.AbilityPrefab.DataMaxCount;
                    }

                    _ListHeroAbilities.Add(itemSave);
                }
            }
            public void Init()
            {
                if(CustomEquipment != null)
                    CustomEquipment.Init();
                if(HeroApperanceEquipment != null)
                    HeroApperanceEquipment.Init();
            }

            /// <summary>
            /// 返回英雄的存档
            /// </summary>
            /// <returns></returns>
            public HeroSaveData GetHeroSaveData()
            {
                // Running SerializeInit first makes the save data reflect the current inspector
                // fields.
                SerializeInit();
                var saveData = new HeroSaveData();
                // The type is mapped through GetKeyByType. HeroLevel is passed minus one in two
                // arguments, so a configured level of 5 passes 4.
                saveData.InitData(GetKeyByType(HeroType), _HeroGrowthData, HeroLevel-1, "", HeroLevel-1, 0);
                // Each equipment set is applied only when its UseEquipments flag is on.
                if (CustomEquipment.UseEquipments)
                    CustomEquipment.SetEquipmentToHeroSlot(saveData, ref saveData.EquipmentSlotSaveDatas, true);
                if (HeroApperanceEquipment.UseEquipments)
                    HeroApperanceEquipment.SetEquipmentToHeroSlot(saveData, ref saveData.HeroAppearanceSlotSaveDatas, true);
                // The configured portrait replaces the default only when it has a part keyed
                // "Body". ListParts must be non-null.
                if (CustomPortrait.ListParts.Find(i => i.Key == "Body") != null)
                    saveData.CustomizedPortrait = CustomPortrait.Clone();
                // The portrait is generated after UpdateData and before the name is set. Abilities
                // are granted last, by name, in saved order.
                saveData.UpdateData(true);
                saveData.CustomizedPortrait.GeneratePortrait();
                saveData.CustomizedPortrait.CharacterName = HeroName;
                foreach(var item in _ListHeroAbilities)
                {
                    saveData.GainAbility(item.AbilityName, item.Level, item.Count);
                }
                return saveData;
            } 
            #endregion
        }
        /// <summary>
        /// Equipment reward held as an asset reference. Its ID is cached in _EquipmentID so it is
        /// still available when Equipment is null.
        /// </summary>
        [Serializable]
        /// <summary>
        /// 装备战利品项
        /// </summary>
        public class LootEquipmentItem
        {
            #region Property
            [SerializeField] EquipmentBaseData Equipment;

            public string EquipmentID
            {
                get 
                {
                    // Each read copies the asset's ID into the cache, and without an asset the
                    // last stored ID is returned.
                    var e = Equipment;
                    if (e != null)
                    {
                        _EquipmentID = e.EquipmentID;
                    }
                    return _EquipmentID;
                }
                set { _EquipmentID = value; }
            }

            /// <summary>装备ID</summary>
            [HideInInspector] public string _EquipmentID;

            /// <summary>装备数量</summary>
            public int EquipmentCount;
            #endregion
            #region Method
            public void SerializeInit()
            {
                // Unlike the getter, a missing asset here empties the stored ID.
                if (Equipment == null)
                {
                    EquipmentID = "";
                    return;
                }
                EquipmentID = Equipment.EquipmentID;
            }
            public void Init()
            {
            }
            public LootEquipmentItem() { }
            /// <summary>
            /// Sets the asset and count only. _EquipmentID is filled on the next EquipmentID read
            /// or SerializeInit.
            /// </summary>
            public LootEquipmentItem(EquipmentBaseData data, int count)
            {
                this.Equipment = data;
                this.EquipmentCount = count;
            }
            #endregion
        }

        #region Class：LootResourceItem 资源战利品
        /// <summary>
        /// A coin, unit or food amount. ResourceValue may be negative, and ApplyLootToChess shows
        /// that as a loss.
        /// </summary>
        [Serializable]
        /// <summary>
        /// 资源战利品
        /// </summary>
        public class LootResourceItem
        {
            /// <summary>战利品类型</summary>
            public EnumRecourceType ResourceType;

            /// <summary>战利品价值</summary>
            public int ResourceValue;
            public enum EnumRecourceType
            {
                Coin, Unit, Food
            }
        }
        #endregion
    }
    #endregion
}
