/*
 * Defines the trigger that starts a process and its save format. A trigger holds named parameters
 * indexed in Awake and a disabled boot loader template; when a subclass calls OnTrigger, the
 * template is cloned beside itself, given its own locals and started, so each firing runs an
 * independent copy. GetSaveData and LogicTriggerSaveData.Duplicate turn the trigger into plain
 * data and copy it deeply.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class MapEditLogicTrigger : MonoBehaviour
    {
        public LogicUnitBootLoader BootLoader;
        public bool UserAssignTriggerID;
        public string TriggerID;
        public string TriggerTitle;
        public string TriggerDescription;

        /// <summary>
        /// Not serialized; LogicTriggerSet assigns it as the registry position.
        /// </summary>
        [NonSerialized]
        public int TriggerIndex;

        public List<UnitParamItem> ListParams;

        /// <summary>
        /// Built in Awake; SetParamValue and GetParamType need Awake to have run.
        /// </summary>
        private Dictionary<string, UnitParamItem> _dictCache;

        /// <summary>
        /// An unknown name returns false; any exception from the lookup or the set is logged and
        /// also gives false.
        /// </summary>
        public bool SetParamValue(string paramName, object val, bool overrideReference = true)
        {
            try
            {
                UnitParamItem param;
                if (_dictCache.TryGetValue(paramName, out param))
                {
                    return param.SetValue(val, overrideReference);
                }
            }
            catch (Exception ex)
            {
                Debug.LogError(ex);
            }
            return false;
        }

        /// <summary>
        /// A reference parameter is read through the local it points to; a reference holding
        /// anything other than a MapEditParamUnit gives null.
        /// </summary>
        public object GetParamValue(string paramName)
        {
            if (_dictCache == null)
            {
                return null;
            }
            UnitParamItem param;
            if (_dictCache.TryGetValue(paramName, out param))
            {
                if (param.IsParamReference == false)
                {
                    return param.ParamValue;
                }
                else
                {
                    MapEditParamUnit local = param.ParamValue as MapEditParamUnit;
                    if (local != null)
                    {
                        return local.GetValue();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Unknown names report STRING, so the instantiator parses their saved text as strings.
        /// </summary>
        public EnumParamType GetParamType(string paramName)
        {
            UnitParamItem param;
            if (_dictCache.TryGetValue(paramName, out param))
            {
                return param.ParamType;
            }
            return EnumParamType.STRING;
        }

        /// <summary>
        /// Cloning under the template's own parent keeps the copy beside it; Init then duplicates
        /// the locals before OnUnitStart rebinds references and invokes the entry.
        /// </summary>
        protected void OnTrigger()
        {
            if (BootLoader == null)
            {
                return;
            }
            GameObject result = GameObject.Instantiate(BootLoader.gameObject, BootLoader.transform.parent);
            result.SetActive(true);
            LogicUnitBootLoader bootLoader = result.GetComponent<LogicUnitBootLoader>();
            bootLoader.Init(BootLoader);
            bootLoader.OnUnitStart();
        }

        /// <summary>
        /// Parameter names must be unique, because Dictionary.Add throws on a repeated key.
        /// </summary>
        protected void Awake()
        {
            _dictCache = new Dictionary<string, UnitParamItem>();
            foreach (var param in ListParams)
            {
                _dictCache.Add(param.ParamName, param);
            }
        }

        /// <summary>
        /// One entry per parameter, in list order.
        /// </summary>
        public virtual LogicTriggerSaveData GetSaveData()
        {
            LogicTriggerSaveData save = new LogicTriggerSaveData();
            save.TriggerID = TriggerID;
            foreach (var param in ListParams)
            {
                save.ListParamItems.Add(param.GetSaveData());
            }
            return save;
        }
    }

    [Serializable]
    public class LogicTriggerSaveData
    {
        /// <summary>
        /// 觸發器的類型 ID。
        /// </summary>
        public string TriggerID;

        /// <summary>
        /// 觸發器參數集合。
        /// </summary>
        public List<ParamItemSaveData> ListParamItems;

        public LogicTriggerSaveData()
        {
            ListParamItems = new List<ParamItemSaveData>();
        }

        /// <summary>
        /// 傳回此 Class 所有成員以深層複製的複製結果。
        /// </summary>
        /// <returns></returns>
        public LogicTriggerSaveData Duplicate()
        {
            LogicTriggerSaveData result = new LogicTriggerSaveData();
            result.TriggerID = this.TriggerID;
            foreach (var param in this.ListParamItems)
            {
                result.ListParamItems.Add(param.Duplicate());
            }
            return result;
        }
    }
}
