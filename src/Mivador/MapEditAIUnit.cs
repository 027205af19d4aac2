/*
 * Describes one AI command as a Bolt-driven trigger with named, typed parameters. Awake builds
 * name lookups for the parameters and their Bolt field names, and the getters build them on demand
 * if called earlier; Init then points the message receiver setting at a target and fills every
 * declared parameter from saved values or a type default. Switching state goes through either an
 * FSM or an AI manager, both held here for switcher commands.
 */
using System;
using System.Collections.Generic;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    /// <summary>
    /// Unity adds the receiver setting alongside this component in the editor; Init still adds it
    /// if absent.
    /// </summary>
    [RequireComponent(typeof(MapEditAIMsgReceiverSetting))]
    [IncludeInSettings(true)]
    public class MapEditAIUnit : BoltFunctionTriggerBase
    {
        /// <summary>
        /// AI 指令的類別。
        /// </summary>
        [Flags]
        public enum EnumUnitType
        {
            /// <summary>
            /// 移動或行動。
            /// </summary>
            Navigation = 1,
            /// <summary>
            /// 使用能力。
            /// </summary>
            Ability = 2,
            /// <summary>
            /// 切換指揮設定。
            /// </summary>
            Switcher = 4
        }
        /// <summary>
        /// AI 指令的類別。
        /// </summary>
        public virtual EnumUnitType ThisUnitType => EnumUnitType.Navigation;

        public string UniqueUnitID;
        public string UnitTitle;
        public Sprite UnitIcon;
        [TextArea]
        public string UnitDescription;

        public List<UnitParamItem> ListUnitParam;

        /// <summary>
        /// 指示參數在此 Bolt Unit 上的名稱。
        /// </summary>
        public List<ItemParamNameMap> ListParamNameMapping;

        /// <summary>
        /// Maps a parameter's editor name to the field name it has on the Bolt side; see
        /// GetParamNameInBolt.
        /// </summary>
        [Serializable]
        public class ItemParamNameMap
        {
            public string ParamName;
            public string ParamNameInBolt;
        }

        private Dictionary<string, UnitParamItem> dictParam;
        private Dictionary<string, string> dictNameMapping;

        [HideInInspector]
        public bool Initialized = false;

        /// <summary>
        /// 切換指揮AI狀態時間，單位秒。在這段時間之內不會觸發指揮切換。此為保險措施，避免 AI 滿地切換而死鎖。
        /// </summary>
        public readonly float INTERNAL_SWITCH_CD = 0.2f;

        #region 切換AI

        /// <summary>
        /// 此 Bolt Unit 欲切換成指揮 AI 的 ID。若為空白則為本身。
        /// </summary>
        [Space(10)]
        public string ThisAI = "";

        /// <summary>
        /// Used with FSM by switcher commands; when FSM is set, the switch goes through it instead.
        /// </summary>
        [HideInInspector]
        public Unit.AIMgr Mgr;
        public MapEditAIFSM FSM;

        #endregion

        /// <summary>
        /// Hides the base Awake with new, so it calls it explicitly before building the lookups.
        /// </summary>
        protected new void Awake()
        {
            base.Awake();
            InitParams();
        }

        private bool _paramInit = false;
        /// <summary>
        /// The flag makes this run once; a repeated parameter name keeps the last entry, since the
        /// indexer overwrites.
        /// </summary>
        private void InitParams()
        {
            if (_paramInit == false)
            {
                dictParam = new Dictionary<string, UnitParamItem>();
                // 初始化 dictionary
                foreach (var param in ListUnitParam)
                {
                    dictParam[param.ParamName] = param;
                }

                dictNameMapping = new Dictionary<string, string>();
                // 初始化 dictionary
                foreach (var item in ListParamNameMapping)
                {
                    dictNameMapping[item.ParamName] = item.ParamNameInBolt;
                }
                _paramInit = true;
            }
        }

        /// <summary>
        /// 若製作時有使用實體變數型別且是此 Unit 的 Variable，則可以在此帶入此 Unit 內建的 Variable 實體。
        /// 實體變數如果後續有修改變數值需求，可以訂閱 OnChange 事件。
        /// </summary>
        /// <param name="listVariables"></param>
        public virtual void Init(GameObject msgReceiver, List<ParamUnitSaveData> listVariables)
        {
            var msgSetting = GetComponent<MapEditAIMsgReceiverSetting>();
            if (msgSetting == null) msgSetting = gameObject.AddComponent<MapEditAIMsgReceiverSetting>();

            // Passing null leaves the setting unset, so the receiver falls back to this object.
            msgSetting.MsgReceiver = msgReceiver;

            // Every declared parameter gets a value: the saved entry with the same name, or the
            // parsed default for its type; saved entries with no matching parameter are ignored.
            // listVariables must not be null.
            foreach (var item in ListUnitParam)
            {
                var varData = listVariables.Find(i => i.ParamName == item.ParamName);
                if (varData != null)
                {
                    bool _;
                    item.SetValue(LogicUnitUtilities.ValueFromStr(varData.ParamValue, item.ParamType, out _), true);
                }
                else
                {
                    bool _;
                    item.SetValue(LogicUnitUtilities.ValueFromStr(LogicUnitUtilities.GetInitValueStr(item.ParamType), item.ParamType, out _), true);
                }
            }

            Initialized = true;
        }

        /// <summary>
        /// Calls InitParams so it works before Awake; unknown names return null.
        /// </summary>
        public virtual object GetParamValue(string paramName)
        {
            InitParams();
            UnitParamItem param;
            if (dictParam.TryGetValue(paramName, out param))
            {
                return param.GetValue();
            }
            return null;
        }

        /// <summary>
        /// Unmapped names pass through, so Speed with no mapping returns Speed, while a
        /// Speed-to-moveSpeed entry returns moveSpeed.
        /// </summary>
        public virtual string GetParamNameInBolt(string paramName)
        {
            InitParams();
            string fieldName;
            if (dictNameMapping.TryGetValue(paramName, out fieldName))
            {
                return fieldName;
            }
            return paramName;
        }

        /// <summary>
        /// Reads the serialized list directly, so order follows ListUnitParam and repeated names
        /// appear twice, unlike the lookup.
        /// </summary>
        public virtual List<string> GetParamList()
        {
            List<string> paramList = new List<string>();
            foreach (var item in ListUnitParam)
            {
                paramList.Add(item.ParamName);
            }
            return paramList;
        }
    }
}
