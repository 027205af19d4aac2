using System.Collections.Generic;
using UnityEngine.Events;
#pragma warning disable 0618
using UnityEngine.Networking;
using System;
using System.Linq;
using UnityEngine.EventSystems;
using System.Reflection;
using Mivador.UI;
using LORVIRA;
using Mivador.Core;
using UnityEngine;
#if ODIN_INSPECTOR
using Sirenix.OdinInspector;
#endif
#if UNITY_EDITOR
using UnityEditor;
#endif
using Photon.Pun;
using Application = UnityEngine.Application;

namespace Mivador.Unit
{    
    /// <summary>
    /// 动作分类
    /// </summary>
    public class TroopAbilityBase : MonoBehaviour, ITroopAbility, IBoltTriggerAbilityParameterInfo
    {
        #region 技能敬操作提示音
        public string CriCueName_ConfirmSkill = "UI_FX_Confirm_Skill_2D_P3_C";
        public string CriCueSheet_ConfirmSkill = "UI_FX";
        #endregion
        [HideInInspector]
        public string TheAbilityName;
        public KeyCode AbilityHotKey;

        /// <summary>
        /// 技能UI展示用的Icon。
        /// </summary>
        public Sprite DataUIIcon;
        /// <summary>
        /// 此技能总共允许使用的数量（如果此技能为道具，这个属性代表总共具有此道具的数量）
        /// </summary>
        public int DataMaxCount;
        public bool DataCanRestore;

        /// <summary>
        /// 此技能的冷却时间（单位：秒）
        /// </summary>
        [Header("ability cool down duration in seconds")]
        public float DataCD;

        [NonSerialized]
        public AbilitySaveData TheAbilitySaveData;
        [NonSerialized]
        public HeroSaveData TheHeroSaveData;
        /// <summary>
        /// 此技能名称
        /// </summary>
        public string AbilityName
        {
            get
            {
                if (!string.IsNullOrEmpty(TheAbilityName))
                {
                    return TheAbilityName;
                }
                try
                {
                    return gameObject.name;
                }
                catch
                {
                    return "";
                }
            }
            set
            {
                TheAbilityName = value;
            }
        }

        public GameObject GO
        {
            get
            {
                return gameObject;
            }
        }
        public string AbilityLocalizeTable { get { return "Data_Ability"; } }

        [field: SerializeField]
        public bool AvailableInPossessMode { get; set; }
        [field: SerializeField]
        public GameObject AssocatedPrefab { get; set; }
        [field: SerializeField]
        public string GroupID { get; set; }
        /// <summary>
        /// 本地化：展示给玩家的名称
        /// </summary>
        public string DataTitle;


        public virtual string Title { get; set; }

        /// <summary>
        /// 本地化：技能描述
        /// </summary>
        [TextArea()]
        public string DataDescription;
        /// <summary>
        /// 技能隶属于哪个物体
        /// </summary>
        public Troop TroopOwner { get; set; }

        public HeroSaveData HeroOwner { get;set; }
        protected int m_NetworkID;
        public int NetworkID
        {
            get
            {
                try
                {
                    if ((m_NetworkID == 0) && (null != CurrentBaseT<AbilityMgr>.current))
                    {
                        m_NetworkID = CurrentBaseT<AbilityMgr>.current.AbilityByName(this.AbilityName)?.NetworkID ?? 0;
                    }
                }
                catch { }
                return m_NetworkID;
            }
            set
            {
                m_NetworkID = value;
            }
        }
        public string LocalizedDataTitle()
        {
            var name = this.AbilityID + "_Title";
            String kt_n = LocalizeUtil.GetLocalized(AbilityLocalizeTable, LocalizeUtil.Suffix, "KeyText", name);
            return kt_n;
        }
        [NonSerialized]
        protected TroopAbilityTypeEnum _abilityType = TroopAbilityTypeEnum.ActiveAbility;
        /// <summary>
        /// 技能类型
        /// </summary>
        public virtual TroopAbilityTypeEnum AbilityType { get { return _abilityType; } set { _abilityType = value; } }

        /// <summary>
        /// 启用或禁用鼠标滚轮缩放镜头
        /// </summary>
        /// <param name="enabled">true：允许，false：禁用</param>
        protected void EnableZoomCamera(bool enabled)
        {
            if (CurrentBaseT<PlatformSpecificController>.current != null)
            {
                CurrentBaseT<PlatformSpecificController>.current.EnableZoomByMouseWheel = enabled;
            }
        }        /// <summary>
                 /// 重新计算游戏物体，即放置技能。
                 /// </summary>
        public virtual void OverwriteGameObjectData(GameObject go, int level)
        {

        }
        /// <summary>
        /// 把技能真正地作用在物体上。
        /// </summary>
        public virtual void EffectOnUnit(TroopUnit tu, int curLevel, int preLevel = -1)
        {

        }
        /// <summary>
        /// 允许把最大携带数量适时地更改.<para/>
        /// 常见的重写方法：<para/>
        /// OnLearn()和OnUpgrade()设置属性UpdateMaxCount()
        /// </summary>
        /// <param name="count"></param>
        public void UpdateMaxCount(int count)
        {
            _initMaxCount = DataMaxCount = MaxCount = count;
        }
        /// <summary>
        /// 该技能是否属于可被传承到下一关的道具型技能，如果是请标记它为真
        /// </summary>
        public virtual bool IsUpgradable
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// 当技能升级或者放置时，获取描述信息，用于替换{0}参数。此函数仅用于辅助技能升级时参数化描述信息。
        /// </summary>
        /// <param name="level">技能从1开始的等级</param>
        /// <returns></returns>
        public virtual string DescriptionByLevelStartFrom1(int level)
        {
            return LocalizedDataDescription();
        }
        /// <summary>
        /// 当技能升级时，获取这次升级所消耗的狗牌
        /// </summary>
        /// <param name="level">当前级别，从1起始</param>
        /// <returns></returns>
        public virtual int DogTagsByLevelStartFrom1(int level)
        {
            return 1;
        }

        public string FormatColor(string content, string clr = "#FF0000")
        {
            return string.Format(" <color={0}>{1}</color>", clr, content);
        }
        public string CoolDownDescription(float cool_down_time = 0)
        {
            string CoolDown = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "BattlePanel_Ability_CoolDown");
            var second = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "BattlePanel_Ability_Second");
            return string.Format("\n -{0} <color=red> {1} </color>{2}", CoolDown, cool_down_time, second);
        }
        public string ConstructionDurationDescription(float construction_time)
        {
            string ConstructionDuration = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "BattlePanel_Ability_ConstructTime");
            var second = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "BattlePanel_Ability_Second");
            return string.Format("\n -{0} <color=red> {1} </color>{2}", ConstructionDuration, construction_time, second);
        }
        public string ConstructionDurationDescription(float construction_time, float slow_duration)
        {
            string ConstructionDuration = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "BattlePanel_Ability_ConstructTime");
            string second = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "BattlePanel_Ability_Second");
            string slow = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "BattlePanel_Ability_Slow");
            return string.Format("\n -{0} <color=red> {1} + {2} ({3}) </color>{4}", ConstructionDuration, construction_time, slow_duration, slow, second);
        }
        void AddColor2Description(ref string description)
        {
            for (int i = 0; i < 5; i++)
            {
                string order = "{" + i + "}";
                description = description.Replace(order, "<color=red>" + order + "</color>");
            }
        }
        public string LocalizedDataDescription()
        {
            string name = AbilityID + "_Description";
            String kt_n = LocalizeUtil.GetLocalized(AbilityLocalizeTable, LocalizeUtil.Suffix, "KeyText", name);
            AddColor2Description(ref kt_n);
            try
            {
                kt_n = string.Format(kt_n, GetDescriptionParams());
            }
            catch (Exception e)
            {
                Debug.LogError(("Description: " + this.GetType().Name + " needs params!\n"
                                + e.Message + "\n"
                                + e.StackTrace), this);
            }
            return kt_n;
        }
        /// <summary>
        /// 改写这个函数给Description提供参数
        /// </summary>
        /// <returns></returns>
        protected virtual object[] GetDescriptionParams()
        {
            return new object[] { };
        }
        public virtual string Description
        {
            get
            {
                var MyDescription = "";
                MyDescription += string.Format("{0} \n", LocalizedDataDescription());
                if (!CanRestore && DataDuration > 0)
                {
                    if (TroopOwner == null)
                    {
                        MyDescription += ConstructionDurationDescription(DataDuration);
                    }
                    else
                    {

                        if (TroopOwner.ContainsProperty("HeroNegativeStatusSlow"))
                        {
                            MyDescription += ConstructionDurationDescription(DataDuration, this.Duration * TroopOwner.Property<float>("HeroNegativeStatusSlow", 0));
                        }
                        else
                        {
                            MyDescription += ConstructionDurationDescription(DataDuration);
                        }
                    }
                }
                //每个技能都必须填充这一块
                if (DataCD > 0)
                {
                    MyDescription += CoolDownDescription(DataCD);
                }

                return MyDescription;
            }
            set
            {
                DataDescription = value;
            }
        }
        /// <summary>
        /// 当技能可升级时，最大等级是几
        /// </summary>
        public virtual int CurrentMaxLevel
        {
            get
            {
                return IsUpgradable ? GameSaveMgr.MAX_SKILL_LEVEL : 1;
            }
        }
        /// <summary>
        /// 当技能可升级时，最大等级是几
        /// </summary>
        public virtual int MaxLevel
        {
            get
            {
                return IsUpgradable ? GameSaveMgr.MAX_SKILL_LEVEL : 1;
            }
        }
        [field: NonSerialized]
        public int AbilityLevel { get; set; }
        public string AbilityID
        {
            get
            {
                return TheAbilityID;
            }

            set
            {
                TheAbilityID = value;
            }
        }
        public string TheAbilityID;
        /// <summary>
        /// 技能UI展示用的Icon。
        /// </summary>
        public Sprite UIIcon { get { return DataUIIcon; } set { DataUIIcon = value; } }
        [field: SerializeField]
        public Sprite UIIconPressed { get; set; }
        [field: SerializeField]
        public Sprite UIIconDisabled { get; set; }
        public virtual KeyCode HotKey { get { return AbilityHotKey; } set { AbilityHotKey = value; } }
        public float DataDuration = 30f;
        public float Duration
        {
            get; set;
        }
        public bool Shared
        {
            get
            {
                return ShareCount;
            }
        }
        public int MaxCount
        {
            get; set;
        }
        public int Count
        {
            get; set;
        }
        public bool CanRestore
        {
            get; set;
        }
        public virtual bool NeedUnlock { get { return true; } }

        /// <summary>
        /// 标记该技能会记录在哪个比赛结果
        /// </summary>
        public RecordAbilityTypeEnum RecordType;
        public Mivador.UI.MatchResultData.CombatTitle RecordMarkForCombatTitle;
        public Mivador.UI.MatchResultData.ManagementTitle RecordMarkForManagementTitle;

        public int DataAttackStars = 1;
        public int AttackStars { get { return DataAttackStars; } }

        public float ActualCD(float cd)
        {
            if (TroopAbilityTypeEnum.ActiveAbility == AbilityType)
            {
                float reduction = 1;
                if (null != TroopOwner)
                {
                    reduction = 1 - TroopOwner.Property<float>("HERO_TRAIT_ACTIVE_SKILL_CD_REDUCTION", 0);
                }
                else if (HeroOwner != null)
                {
                    reduction = 1 - HeroOwner.DictCustom.FloatProperty("HERO_TRAIT_ACTIVE_SKILL_CD_REDUCTION", 0);
                }
                return cd * reduction;
            }
            else
            {
                return cd;
            }
        }
        public float CD
        {
            get; set;
        }

        protected virtual void Awake()
        {
            Share<MessageCenter>.shared.Register(this, true);
        }
        protected bool _init;
        /// <summary>
        /// Unity的断开连接功能，会把一些属性重置为预设的值，导致数据无法同步
        /// 因此用这个属性确认下，是否已经初始化，防止客户端重新获取服务器下发的Unity事件，
        /// 导致技能的数据被重置为1
        /// </summary>
        public bool IsInitialized
        {
            get
            {
                return _init;
            }
        }
        public virtual void Init()
        {
            if (_init) return;
            _init = true;

            UIIcon = DataUIIcon;
            MaxCount = DataMaxCount;
            Count = MaxCount;
            CD = DataCD;
            CanRestore = DataCanRestore;
            _initMaxCount = DataMaxCount;
            Title = LocalizedDataTitle();
            Description = LocalizedDataDescription();
            Duration = DataDuration;

            TroopAbilityBase[] comps = this.GetComponentsInChildren<TroopAbilityBase>();
            if (null != comps)
            {
                foreach (var comp in comps)
                {
                    comp.Init();
                }
            }
        }
        public virtual void InitKeepCount()
        {
            int prevCount = Count;
            int prevMaxCount = MaxCount;
            Init();
            var delta = Mathf.Max(0, MaxCount - prevMaxCount);
            prevCount += delta;
            Count = prevCount;
            MaxCount = MaxCount;
        }

        protected int _initMaxCount = 0;
        protected LORVIRA.LORVIRAEase _easeCD = new LORVIRAEase();
        /// <summary>
        /// 是否可用
        /// </summary>
        public bool Available
        {
            get
            {
                if (MaxCount == 0) return false;

                if (false == _easeCD.IsFinished) return false;

                return true;
            }
        }
        public virtual void Restore()
        {
            if (false == CanRestore)
            {
                return;
            }
            MaxCount = _initMaxCount;
            Count = MaxCount;
        }
        public void ResetCD()
        {
            _easeCD.Cancel();
        }
        public float Percent
        {
            get
            {
                return _easeCD.IsFinished ? 1 : _easeCD.Percentage;
            }
        }
        public bool ShareCount;

        /// <summary>
        /// 演出：按下主动技能按钮时（包括hotkey）显示的光效。
        /// </summary>
        public virtual GameObject PrefabActiveSkillStartStageVisualEffect { get { return null == CurrentBaseT<AbilityMgr>.current ? null : CurrentBaseT<AbilityMgr>.current.PrefabActiveSkillStartStageVisualEffect; } }
        private bool Active
        {
            get
            {
                return AbilityType == TroopAbilityTypeEnum.ActiveAbility || AbilityType == TroopAbilityTypeEnum.Constructing
                       || AbilityType == TroopAbilityTypeEnum.AdvancedCommand;
            }
        }
        public virtual bool RequireConfirmUI
        {
            get
            {
                return Active && Application.isMobilePlatform;
            }
        }
        public void ShowActiveSkillStartStageVisualEffect(TroopUnit goUnit)
        {
            if (AbilityType == TroopAbilityTypeEnum.ActiveAbility)
            {
                goUnit.PunShowActiveSkillStartStageVisualEffect(RpcTarget.All);
            }
        }
        /// <summary>
        /// 当技能被放置到战场后，需要语句这个函数参与计数器更新和冷却等操作
        /// </summary>
        public virtual void StartCD(int AvailableCountDecrement = 1)
        {
            if (Count > 0)
            {
                if (ShareCount)
                {
                    if (AbilityType == TroopAbilityTypeEnum.Constructing)
                    {
                        var inv_item = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.Inventory.ListData.Find(e => e.InstID == this.AbilityID);
                        inv_item.Count -= AvailableCountDecrement;
                        Count -= AvailableCountDecrement;
                    }
                    else
                    {
                        Count -= AvailableCountDecrement;
                    }
                }
                else
                {
                    Count -= AvailableCountDecrement;
                }
                if (TheHeroSaveData != null && TheAbilitySaveData != null)
                {
                    TheAbilitySaveData.Count--;
                    if (TheAbilitySaveData.Count == 0)
                    {
                        TheHeroSaveData.ListHeroAbility.Remove(TheAbilitySaveData);
                    }
                }
            }
            if (CD > 0)
            {
                _easeCD.StartEasing(ActualCD(CD), LORVIRAEase.EaseType.linear);
            }

            if (TroopMgr.UserInteractionMode == TroopMgr.UserInteractionModeEnum.RTS)
            {
                Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", Singleton<TroopMgr>.shared.TroopSelected, null);
            }
        }
        /// <summary>
        /// 被中断终止
        /// </summary>
        public virtual bool Interrupt()
        {
            return true;
        }
        /// <summary>
        /// Temporary method to
        /// provide a way to
        /// notify controller to
        /// determine if an ability
        /// should be displayed.
        /// </summary>
        public virtual bool OnShown(Troop t)
        {
            return true;
        }
        /// <summary>
        /// Tell the ability that we learned this ability
        /// </summary>
        public virtual void OnLearn(HeroSaveData hero, int levelStartFrom1)
        {

        }
        /// <summary>
        /// A handle to the event that the troop enters a special status
        /// </summary>
        /// <returns>When return true, the default behavior won't be invoke</returns>
        public virtual bool OnTroopSpecialStatusEnter(Troop t, string statusName)
        {
            return false;
        }
        public virtual void OnTrigger(Troop t)
        {
            if (t == null)
            {
                return;
            }
            ActiveAbilityBehaviour.CurrentAbility = this;
            if (this is ITroopAbilityHasTargetSelector)
            {
                BattleFSMController.current.SwitchState(BattleFSMController.BattleStateType.ActiveAbility);
                Share<MessageCenter>.shared.SendMessage("WM.TROOPABILITY.INDICATOR.START", this, null);
            }
            else
            {
                TroopUnit possessUnit;
                if (LORVIRA.PossessController.HasPossessUnit(t, out possessUnit))
                {
                    BattleFSMController.current.SwitchState(BattleFSMController.BattleStateType.Possess);
                }
                else
                {
                    BattleFSMController.current.SwitchState(BattleFSMController.BattleStateType.ActiveAbility);
                }

            }
        }
        /// <summary>
        /// The troop has been created, its units have not been instantiated. 
        /// </summary>
        public virtual void OnTroopCreate(Troop t)
        {

        }
        public virtual void OnTroopUnitsReady(Troop t)
        {

        }
        public void DeSelTroopAndStartCD(Troop t)
        {
            StartCD();
            DeSelTroop(t);
        }
        public void DeSelTroop(Troop t)
        {
            t.UpdateListAbilityInternalData();
            Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", t, null);

            Singleton<TroopMgr>.shared.DeselectTroopBasedOnInteractionMode(t, TroopMgr.WhoWannaDeselectTroopEnum.CastingSkill_Construct);

            if (TroopMgr.UserInteractionModeEnum.RTS == TroopMgr.UserInteractionMode)
            {
                BattleFSMController.current.SwitchState(BattleFSMController.BattleStateType.NoneSelect);
            }
            else
            {
                Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", t, null);
                Share<MessageCenter>.shared.SendMessage("WM.TROOP.SELECTCHANGED", Singleton<TroopMgr>.shared.TroopSelected, null);
                BattleFSMController.current.SwitchState(BattleFSMController.BattleStateType.Select);
            }
        }
        /// <summary>
        /// 技能被取消发送
        /// </summary>
        public virtual void CancelAbility(Troop t)
        {
            t.UpdateListAbilityInternalData();
            Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", t, null);
            Share<MessageCenter>.shared.SendMessage("WM.TROOP.SELECTCHANGED", Singleton<TroopMgr>.shared.TroopSelected, null);
            BattleFSMController.current.SwitchState(BattleFSMController.BattleStateType.Select);
        }
        /// <summary>
        /// 技能激活
        /// </summary>
        public virtual void OnActive(Troop t, object customData)
        {
        }
        /// <summary>
        /// 技能中断
        /// </summary>
        public virtual void OnInterruption(Troop t)
        {
        }
        /// <summary>
        /// 技能结束
        /// </summary>
        public virtual void OnFinish(Troop t)
        {
            if (this)
            {
                Destroy(gameObject);
            }
        }
        /// <summary>
        /// 记录技能到各自结算表中
        /// </summary>
        public virtual void RecordAbility(RecordAbilityTypeEnum record_type, string ability_id, int group_id)
        {
            switch (record_type)
            {
                case RecordAbilityTypeEnum.Item:
                    NetworkSceneAssistCurrent.PunSendMessage("WM_UI_MATCH_RESULT_ADD_ITEM_ABILITY", ability_id, group_id);
                    break;
                case RecordAbilityTypeEnum.Construction:
                    NetworkSceneAssistCurrent.PunSendMessage("WM_UI_MATCH_RESULT_ADD_CONSTRUCTION_ABILITY", ability_id, group_id);
                    break;
                case RecordAbilityTypeEnum.SiegeMachine:
                    NetworkSceneAssistCurrent.PunSendMessage("WM_UI_MATCH_RESULT_ADD_SIEGE_MACHINE_ABILITY", ability_id, group_id);
                    break;
                default:
                    break;
            }
        }
        public virtual void RecordAbility()
        {
            if (this.TroopOwner == null)
            {
                Debug.LogError("Cannot Record Ability, the Ability's Troop Owner is null. Ability ID:" + AbilityID);
                return;
            }
            RecordAbility(RecordType, AbilityID, TroopOwner.GroupID);
        }
        protected virtual void OnDestroy()
        {
            TutorialEnabled = false;

            Share<MessageCenter>.shared.UnRegister(this, false);
        }
        public AbilitySaveData GetSaveData()
        {
            return new AbilitySaveData
            {
                Count = MaxCount,
                RemainCount = Count,
                ShareCount = ShareCount,
                Level = AbilityLevel,
                AbilityName = AbilityName,
                AbilityID = AbilityID,
                AbilityType = AbilityType.ToString()
            };
        }
        #region 教学ពី兵团技能的一部分
        public static bool TutorialEnabled { get; protected set; }
        #endregion

        [OnMessage("WM_TUTORIAL_START_RECEIVE_MESSAGE")]
        protected void OnTutorialStart(object w = null, object l = null)
        {
            TutorialEnabled = true;
        }

        #region 实现接口 IBoltTriggerAbilityParameterInfo
        protected object GetParameter(Type type, object instance, string name)
        {
            // Get property
            PropertyInfo prop = type.GetProperty(name);

            if (null != prop)
                return prop.GetValue(instance);

            // Get field
            FieldInfo field = type.GetField(name);

            if (null != field)
                return field.GetValue(instance);

            return null;
        }

        public virtual object GetParameter(string name, int level)
        {
            return GetParameter(this.GetType(), this, name);
        }

        #endregion

        [Serializable]
        public class CustomAbilityProperty
        {
            [SerializeField]
            public string Key;
            [SerializeField]
            public int Level;
            [SerializeField]
            public int Count;
            public CustomAbilityProperty(string key, int level, int count)
            {
                Key = key;
                Level = level;
                Count = count;
            }
        }

        public enum RecordAbilityTypeEnum
        {
            None = 0,
            Item = 1,
            Construction = 2,
            SiegeMachine = 4,
        }

        public enum TroopAbilityTypeEnum
        {
            PassiveAbility = 1,
            ActiveAbility = 2,
            Constructing = 4,
            Trait = 8,
            Interactive = 16,
            AdvancedCommand = 32,
            BuffList = 64,
            HeroGeneralPurpose = PassiveAbility | ActiveAbility,
        }
    }
}
